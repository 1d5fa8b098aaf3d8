/*
 * Holds one player's statistics as twelve text fields, so a new instance with nothing assigned
 * reads as entirely absent.
 */
namespace SpinlyzerData
{
    // A looked-up player; "-" marks a field the site left out.
    public class VillainData
    {
        public string Name = "-";
        public string Reg = "-";
        /// <summary>
        /// Numeric stats are strings too, so each holds whatever text is assigned, or keeps the "-"
        /// default.
        /// </summary>
        public string Games = "-";
        public string ABI = "-";
        public string Profit = "-";
        public string Rakeback = "-";
        public string spinEV = "-";
        public string chipEV = "-";
        public string RegscEV = "-";
        public string NonRegscEV = "-";
        public string ShowCEV = "-";
        public string NonSDChips = "-";
    }
}
