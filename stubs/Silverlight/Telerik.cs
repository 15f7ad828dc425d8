// Stand-in for Telerik's Silverlight panel bar: RadPanelBar, its entries, template selection and
// ParentOfType.
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls;

public class RadPanelBar : FrameworkElement
{
    private IEnumerable itemsSource;

    public IEnumerable ItemsSource
    {
        get => this.itemsSource;
        // Unlike Telerik's control, which takes any IEnumerable, this throws on a source that is
        // not INotifyCollectionChanged, and any change to the source rebuilds every entry.
        set
        {
            this.itemsSource = value;
            ((INotifyCollectionChanged)value).CollectionChanged += (sender, e) => this.MakeEntries();
            this.MakeEntries();
        }
    }

    public DataTemplate ItemTemplate { get; set; }

    public DataTemplateSelector ItemTemplateSelector { get; set; }

    private void MakeEntries()
    {
        this.Children.RemoveAll(child => child is RadPanelBarItem);
        foreach (var item in this.itemsSource)
        {
            var entry = new RadPanelBarItem();
            this.AddChild(entry);
            var template = this.ItemTemplateSelector?.SelectTemplate(item, entry) ?? this.ItemTemplate;
            entry.AddChild(template.LoadContent(item));
            if (template is HierarchicalDataTemplate hierarchical)
            {
                entry.ItemTemplateSelector = hierarchical.ItemTemplateSelector;
                entry.ItemsSource = (IEnumerable)hierarchical.ItemsSource.Read(item);
            }
        }
    }
}

public class RadPanelBarItem : RadPanelBar { }

public class DataTemplateSelector
{
    public virtual DataTemplate SelectTemplate(object item, DependencyObject container) => null;
}

public class HierarchicalDataTemplate : DataTemplate
{
    public Binding ItemsSource { get; set; }

    public DataTemplateSelector ItemTemplateSelector { get; set; }
}

public static class ParentOfTypeExtensions
{
    public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        => element.Parent as T ?? element.Parent?.ParentOfType<T>();
}
