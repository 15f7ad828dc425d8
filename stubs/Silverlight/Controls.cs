// Stand-in for the rest of Silverlight 5 that the page uses: the dispatcher, the hosting page's
// script (written to standard error, its script-error console), the controls and bindings.
using System.Collections.Generic;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action) => this.queue.Enqueue(action);

        internal void RunQueue()
        {
            while (this.queue.Count > 0)
            {
                this.queue.Dequeue()();
            }
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Writes the script to standard error rather than running it in the hosting page, as
        /// Silverlight's Eval does.
        /// </summary>
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement { }

    public class Grid : FrameworkElement { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class HyperlinkButton : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick() => this.Click?.Invoke(this, new RoutedEventArgs());
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public string Path { get; set; }

        internal object Read(object item) => item.GetType().GetProperty(this.Path).GetValue(item);
    }
}
