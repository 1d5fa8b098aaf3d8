namespace SpinlyzerData
{
    // An open tournament table of the poker client.
    public class PSTableData
    {
        public string PSTableNum = "";
        public string PSTableName = "";
        public bool namesGot = false;
    }
}
