/*
 * Builds a two-level list of DataItem objects and binds it to the panel bar on MainPage. Each
 * top-level item gets three children, and the third is flagged IsLast. DataItemTemplateSelector
 * reads that flag to give the last child a different template from its siblings. ViewMoreControl
 * later edits the same child collections in place, and the bound panel bar can observe those edits
 * because they are ObservableCollection instances.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
	public partial class MainPage : UserControl
	{

		public MainPage()
		{
			InitializeComponent();

            panelBar1.ItemsSource = new DataItems();
		}
	}

    public class DataItems : System.Collections.ObjectModel.ObservableCollection<DataItem>
    {
        public DataItems()
        {
            // Produces Item 0 to Item 2, each with children such as Item 1.0, Item 1.1 and Item
            // 1.2.
            for (int i = 0; i < 3; i++)
            {
                string title = string.Format("Item {0}", i);
                var item = new DataItem { Title = title };

                for (int j = 0; j < 3; j++)
                {
                    string childTitle = string.Format("Item {0}.{1}", i, j);
                    var childItem = new DataItem { Title = childTitle };
                    item.Children.Add(childItem);

                    // Only j == 2, the third child, is marked last; top-level items keep IsLast
                    // false.
                    childItem.IsLast = j == 2;
                }

                this.Add(item);
            }
        }
    }

    public class DataItem
    {
        private string titleField;
        private System.Collections.ObjectModel.ObservableCollection<DataItem> childrenField;
        private bool isLastField;

        public DataItem()
        {
            // Children starts empty rather than null, so callers can Add to it immediately.
            this.Children = new System.Collections.ObjectModel.ObservableCollection<DataItem>();
        }

        public string Title
        {
            get { return this.titleField; }
            set { this.titleField = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<DataItem> Children
        {
            get { return this.childrenField; }
            set { this.childrenField = value; }
        }

        public bool IsLast
        {
            get { return this.isLastField; }
            set { this.isLastField = value; }
        }
    }

    public class DataItemTemplateSelector : Telerik.Windows.Controls.DataTemplateSelector
    {
        /// <summary>
        /// Both templates are assigned from outside through the properties below; a template left
        /// unset is returned as null.
        /// </summary>
        private DataTemplate subItemTemplate;
        private DataTemplate subItemTemplateWithViewMore;

        public DataTemplate SubItemTemplate
        {
            get { return this.subItemTemplate; }
            set { this.subItemTemplate = value; }
        }

        public DataTemplate SubItemTemplateWithViewMore
        {
            get { return this.subItemTemplateWithViewMore; }
            set { this.subItemTemplateWithViewMore = value; }
        }

        /// <summary>
        /// Chooses by the bound DataItem's IsLast flag alone: Item 0.2 gets
        /// SubItemTemplateWithViewMore, while Item 0.0 and Item 0.1 get SubItemTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var panelBarItem = container as Telerik.Windows.Controls.RadPanelBarItem;
            var parent = panelBarItem.ParentOfType<Telerik.Windows.Controls.RadPanelBarItem>();
            var parentItems = parent.ItemsSource as System.Collections.ObjectModel.ObservableCollection<DataItem>;
            var templateItem = item as DataItem;

            if (templateItem.IsLast)
            {
                return this.SubItemTemplateWithViewMore;
            }
           
            return this.SubItemTemplate;
        }
    }
}
