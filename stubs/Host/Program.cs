// The start: does what the hosting browser page does. Starts App, prints the page, then clicks the
// link whose number each line of standard input gives and prints the page again.
using System;
using System.Windows;
using SilverlightApplication1;

var app = new App();
Plugin.Start(app);
Console.WriteLine(Plugin.Render(app.RootVisual));
string line;
while ((line = Console.ReadLine()) != null)
{
    Plugin.Click(app.RootVisual, int.Parse(line));
    Console.WriteLine(Plugin.Render(app.RootVisual));
}
