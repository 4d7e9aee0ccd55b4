/*
 * Test helper that polls the directory where the local mail server writes messages, until a mail
 * for a given recipient appears.
 */
namespace Tests;

/// <summary>The local mail server's mailbox (MAILDIR, set by ./run.sh test).</summary>
public static class Mail
{
    /// <summary>
    /// Checks every file under the directory up to 50 times at 100 ms intervals (about five
    /// seconds), returning the first whose text contains the address anywhere.
    /// </summary>
    public static string WaitFor(string to)
    {
        string dir = Environment.GetEnvironmentVariable("MAILDIR") ?? Path.Combine(Db.Root, ".run/mail");
        for (int i = 0; i < 50; i++)
        {
            // A missing directory is treated as empty, so polling keeps going until it is created.
            foreach (string file in Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories) : [])
            {
                string text = File.ReadAllText(file);
                if (text.Contains(to)) return text;
            }
            Thread.Sleep(100);
        }
        Assert.Fail("no mail to " + to + " in " + dir);
        return null;
    }
}
