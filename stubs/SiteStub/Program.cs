// Stand-in for the stats web site, which can't be had here. It listens on 127.0.0.1 only and serves
// the two pages the program asks for: the login post, which starts a session kept in a cookie, and
// the player search page, rendered from the player data file in the markup the program parses.
// Usage: SiteStub PORT PLAYERS_FILE
using System.Net;
using System.Text;

int port = int.Parse(args[0]);
string[] lines = File.ReadAllLines(args[1]);
// The header names the columns: name, reg, then the site's labels of the stats and of the two series.
string[] labels = lines[0].Split('\t');
var players = new Dictionary<string, string[]>();
foreach (string[] fields in lines.Skip(1).Where(line => line.Length > 0 && line[0] != '#').Select(line => line.Split('\t')))
    players[fields[0]] = fields;
var sessions = new HashSet<string>();

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
listener.Start();
Console.WriteLine("listening on http://127.0.0.1:" + port);

while (true)
{
    HttpListenerContext context = listener.GetContext();
    HttpListenerRequest request = context.Request;
    string page;
    if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/Account/Login")
    {
        var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
        if (!string.IsNullOrEmpty(form["Email"]) && !string.IsNullOrEmpty(form["Password"]))
        {
            string session = Guid.NewGuid().ToString("N");
            sessions.Add(session);
            context.Response.AppendHeader("Set-Cookie", "session=" + session + "; path=/");
            page = "<p>Logged in as " + WebUtility.HtmlEncode(form["Email"]) + ".</p>";
        }
        else page = LoginPage();
    }
    else if (request.Url.AbsolutePath == "/Player/Search")
    {
        if (request.Cookies["session"] == null || !sessions.Contains(request.Cookies["session"].Value)) page = LoginPage();
        else if (players.TryGetValue(request.QueryString["search"] ?? "", out string[] player)) page = PlayerPage(player);
        else page = "<div class=\"bs-callout bs-callout-danger\">No players match your query.</div>";
    }
    else
    {
        context.Response.StatusCode = 404;
        page = "<p>Not found.</p>";
    }
    byte[] body = Encoding.UTF8.GetBytes("<html><body>" + page + "</body></html>");
    context.Response.ContentType = "text/html; charset=utf-8";
    context.Response.OutputStream.Write(body, 0, body.Length);
    context.Response.Close();
}

static string LoginPage() => "<form method=\"post\" action=\"/Account/Login\"><p>Log in to see players' statistics.</p></form>";

// A "-" in the data file is a stat the site does not show.
string PlayerPage(string[] player)
{
    var html = new StringBuilder("<div class=\"bs-callout bs-callout-danger\"><h4>" + WebUtility.HtmlEncode(player[0]) + "</h4></div>");
    if (player[1] == "Reg") html.Append("<span class=\"badge badge-danger media-middle\">REG</span>");
    for (int i = 2; i < labels.Length - 2; i++)
        if (player[i] != "-") html.Append("<div class=\"col-md-12 col-sm-12 text-center\"><p>" + labels[i] + "</p><div>" + WebUtility.HtmlEncode(player[i]) + "</div></div>");
    var series = new List<string>();
    for (int i = labels.Length - 2; i < labels.Length; i++)
        if (player[i] != "-") series.Add("{ name: '" + labels[i] + "', data: " + player[i] + " }");
    html.Append("<script>$('#chipsOverviewGraph').highcharts({ series: [" + string.Join(", ", series) + "] });</script>");
    return html.ToString();
}
