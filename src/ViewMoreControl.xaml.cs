/*
 * Handles a hyperlink click within a panel bar item by finding the enclosing parent item's bound
 * DataItem collection, dropping its last entry and appending five new items.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
	public partial class ViewMoreControl : UserControl
	{
		public ViewMoreControl()
		{
			// Required to initialize variables
			InitializeComponent();
		}

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as HyperlinkButton;
            var item = button.ParentOfType<Telerik.Windows.Controls.RadPanelBarItem>();
            var parent = item.ParentOfType<Telerik.Windows.Controls.RadPanelBarItem>();
            var parentItems = parent.ItemsSource as System.Collections.ObjectModel.ObservableCollection<DataItem>;
            // For Item 0 this turns 0.0, 0.1, 0.2 into 0.0, 0.1 and New Item 0 to 4; the new items
            // have IsLast false, so the selector gives them the plain template.
            parentItems.RemoveAt(parentItems.Count - 1);

            for (int i = 0; i < 5; i++)
            {
                var newItem = new DataItem();
                string title = string.Format("New Item {0}", i);
                newItem.Title = title;

                parentItems.Add(newItem);
            }
        }
	}
}
