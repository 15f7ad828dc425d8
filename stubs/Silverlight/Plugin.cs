// Stand-in for what the browser and the plug-in do with the page: start the application, draw the
// page as text and click its links, each event run as the plug-in runs it.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace System.Windows;

public static class Plugin
{
    public static void Start(Application application) => application.Run(application.OnStartup);

    public static string Render(DependencyObject root) => string.Concat(Walk(root, "").Select(pair => pair.Item1 switch
    {
        TextBlock text => pair.Item2 + text.Text + "\n",
        HyperlinkButton link => pair.Item2 + "[" + link.Content + "]\n",
        _ => "",
    }));

    public static void Click(DependencyObject root, int number)
    {
        var link = Walk(root, "").Select(pair => pair.Item1).OfType<HyperlinkButton>().ElementAt(number - 1);
        Application.Current.Run(link.OnClick);
    }

    private static IEnumerable<(DependencyObject, string)> Walk(DependencyObject element, string indent)
    {
        yield return (element, indent);
        foreach (var child in element.Children)
        {
            var inner = element is RadPanelBarItem && child is RadPanelBarItem ? indent + "  " : indent;
            foreach (var pair in Walk(child, inner))
            {
                yield return pair;
            }
        }
    }
}
