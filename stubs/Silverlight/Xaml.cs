// Stand-in for Silverlight's XAML reader: builds what the project's .xaml files describe, from the
// copies embedded in the assembly of the class that loads them.
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows;

internal static class Xaml
{
    private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    internal static void Load(object root)
    {
        var type = root.GetType();
        using var stream = type.Assembly.GetManifestResourceStream(type.Name + ".xaml");
        Fill(root, XElement.Load(stream), root, null);
    }

    internal static object Build(XElement element, object root, object item)
    {
        var space = element.Name.NamespaceName;
        var namespaces = space.StartsWith("clr-namespace:")
            ? new[] { space.Split(';')[0].Substring("clr-namespace:".Length) }
            : new[] { "System.Windows", "System.Windows.Controls" };
        var type = (from name in namespaces
                    from assembly in new[] { root.GetType().Assembly, typeof(Xaml).Assembly }
                    select assembly.GetType(name + "." + element.Name.LocalName)).First(found => found != null);
        var built = Activator.CreateInstance(type);
        Fill(built, element, root, item);
        return built;
    }

    private static void Fill(object target, XElement element, object root, object item)
    {
        var type = target.GetType();
        var field = (string)element.Attribute(X + "Name");
        if (field != null)
        {
            root.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(root, target);
        }
        foreach (var attribute in element.Attributes().Where(plain => plain.Name.Namespace == XNamespace.None && !plain.IsNamespaceDeclaration))
        {
            var name = attribute.Name.LocalName;
            var info = type.GetEvent(name);
            if (info != null)
            {
                info.AddEventHandler(target, Delegate.CreateDelegate(info.EventHandlerType, root, attribute.Value));
            }
            else
            {
                var property = type.GetProperty(name);
                property.SetValue(target, Value(attribute.Value, property.PropertyType, root, item));
            }
        }
        if (target is DataTemplate template)
        {
            template.Content = element.Elements().Single();
            template.Root = root;
            return;
        }
        foreach (var child in element.Elements())
        {
            if (child.Name.LocalName.EndsWith(".Resources"))
            {
                foreach (var resource in child.Elements())
                {
                    ((FrameworkElement)target).Resources[(string)resource.Attribute(X + "Key")] = Build(resource, root, item);
                }
            }
            else
            {
                ((DependencyObject)target).AddChild((DependencyObject)Build(child, root, item));
            }
        }
    }

    /// <summary>
    /// Markup is split on spaces, so only the forms {StaticResource key} and {Binding path} are
    /// handled. Resources come only from the loading root's own Resources. Any other text is set as
    /// a plain string, without the type conversion that Silverlight's parser does.
    /// </summary>
    private static object Value(string text, Type type, object root, object item)
    {
        var words = text.Trim('{', '}').Split(' ');
        if (text.StartsWith("{StaticResource "))
        {
            return ((FrameworkElement)root).Resources[words[1]];
        }
        if (text.StartsWith("{Binding "))
        {
            var binding = new Binding { Path = words[1] };
            return type == typeof(Binding) ? binding : binding.Read(item);
        }
        return text;
    }
}
