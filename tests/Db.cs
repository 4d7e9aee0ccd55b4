using System.Diagnostics;

namespace Tests;

/// <summary>The tests' own setup and checks on the sites' SQLite files (through Debian's python3).</summary>
public static class Db
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));
    public const string News = "web/article/news/data/news.mdb";
    public const string Shop = "web/bribevex/App_Data/bribevex";
    public const string Domain = "web/domain/App_Data/solnenor";

    /// <summary>Runs one statement; answers its rows, a line each, columns joined by "|".</summary>
    public static string Run(string file, string sql, params object[] args)
    {
        var psi = new ProcessStartInfo("/usr/bin/python3") { RedirectStandardOutput = true, RedirectStandardError = true };
        psi.ArgumentList.Add("-c");
        psi.ArgumentList.Add("import sqlite3,sys\nc=sqlite3.connect(sys.argv[1])\nr=c.execute(sys.argv[2],[int(a) if a.lstrip('-').isdigit() else a for a in sys.argv[3:]]).fetchall()\nc.commit()\nprint('\\n'.join('|'.join(map(str,x)) for x in r))");
        psi.ArgumentList.Add(Path.Combine(Root, file));
        psi.ArgumentList.Add(sql);
        foreach (var a in args) psi.ArgumentList.Add(a.ToString());
        using var p = Process.Start(psi);
        string output = p.StandardOutput.ReadToEnd().Trim();
        string error = p.StandardError.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, error);
        return output;
    }
}
