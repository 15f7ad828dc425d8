// Stand-in for the Silverlight 5 plug-in's System.Windows classes that the page uses: the element
// tree, the application and its events, templates and the deployment.
using System.Collections.Generic;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows;

public class DependencyObject
{
    public DependencyObject Parent { get; private set; }

    internal List<DependencyObject> Children { get; } = new List<DependencyObject>();

    internal void AddChild(DependencyObject child)
    {
        child.Parent = this;
        this.Children.Add(child);
    }
}

public class UIElement : DependencyObject { }

public class FrameworkElement : UIElement
{
    public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();

    protected void InitializeComponent() => Xaml.Load(this);
}

public class Application
{
    public Application() => Current = this;

    public static Application Current { get; private set; }

    public UIElement RootVisual { get; set; }

    public event EventHandler<StartupEventArgs> Startup;

    public event EventHandler Exit;

    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    protected void InitializeComponent() => Xaml.Load(this);

    internal void OnStartup() => this.Startup?.Invoke(this, new StartupEventArgs());

    internal void Run(Action raise)
    {
        try
        {
            raise();
        }
        catch (Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            this.UnhandledException?.Invoke(this, args);
            if (!args.Handled)
            {
                throw;
            }
        }
        Deployment.Current.Dispatcher.RunQueue();
    }
}

/// <summary>
/// Carries no InitParams, unlike Silverlight's StartupEventArgs.
/// </summary>
public class StartupEventArgs : EventArgs { }

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public Exception ExceptionObject { get; set; }

    public bool Handled { get; set; }
}

public class RoutedEventArgs : EventArgs { }

public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

public class DataTemplate
{
    internal XElement Content { get; set; }

    internal object Root { get; set; }

    /// <summary>
    /// Unlike Silverlight's parameterless LoadContent, this takes the item and reads its bindings
    /// once while building, so later changes to the item do not show.
    /// </summary>
    internal DependencyObject LoadContent(object item) => (DependencyObject)Xaml.Build(this.Content, this.Root, item);
}

public class Deployment
{
    public static Deployment Current { get; } = new Deployment();

    public Dispatcher Dispatcher { get; } = new Dispatcher();
}
