// The page's jobs, run through App as the host starts it and checked on the rendered page.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using SilverlightApplication1;
using Xunit;

public class PageTests
{
    /// <summary>
    /// Expected render of group i: the header, two children indented two spaces, then the [View
    /// more] link or, after it is clicked, New Item 0 to 4. For example, Group(1, false) is "Item
    /// 1\n  Item 1.0\n  Item 1.1\n  [View more]\n".
    /// </summary>
    private static string Group(int i, bool viewedMore)
    {
        var more = viewedMore
            ? string.Concat(Enumerable.Range(0, 5).Select(n => "  New Item " + n + "\n"))
            : "  [View more]\n";
        return string.Format("Item {0}\n  Item {0}.0\n  Item {0}.1\n", i) + more;
    }

    [Fact]
    public void StartShowsThreeGroupsEachEndingInViewMore()
    {
        var app = new App();
        Plugin.Start(app);

        Assert.Equal(Group(0, false) + Group(1, false) + Group(2, false), Plugin.Render(app.RootVisual));
    }

    [Fact]
    public void ViewMoreReplacesOnlyItsOwnGroupsLink()
    {
        var app = new App();
        Plugin.Start(app);
        // On the start page the only bracketed links are one View more per group, so link 2 in
        // render order is group 1's.
        Plugin.Click(app.RootVisual, 2);

        Assert.Equal(Group(0, false) + Group(1, true) + Group(2, false), Plugin.Render(app.RootVisual));
    }

    [Fact]
    public void UnhandledErrorIsReportedToThePageScript()
    {
        var console = new StringWriter();
        // The stub writes Eval's script to standard error, so capturing it here exposes the
        // script. The message's double quotes are expected to come out as single quotes.
        Console.SetError(console);
        var app = new App();
        app.Startup += (sender, e) => throw new InvalidOperationException("a \"quoted\" word");
        Plugin.Start(app);

        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'quoted' word", console.ToString());
    }
}
