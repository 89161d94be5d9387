/*
 * A ListView that shows the MenuListData entries as image cells, with text, detail, colours and
 * icon bound to MenuItem properties by name. SetSelectedItem lets callers highlight the entry for
 * a given TargetPage.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace MobileToken.Application.UI.DefaultPages
{
    public class MenuListView : ListView
    {
        private List<MenuItem> _MenuListData;

        public void SetSelectedItem(TargetPage IN_Target)
        {
            if (_MenuListData != null)
            {
                var foundElement = _MenuListData.FirstOrDefault((item) => item.Target == IN_Target);
                if (foundElement != null)
                {
                    // Clearing first makes the next assignment a change even when the same item
                    // was already selected, so selection handlers run again.
                    SelectedItem = null;
                    SelectedItem = foundElement;
                }
            }
        }

        public MenuListView()
        {
            _MenuListData = new MenuListData();
            ItemsSource = _MenuListData;
            VerticalOptions = LayoutOptions.End;

            // ImageCell derives from TextCell, so the TextCell properties can be bound on it.
            DataTemplate dataTemplate = new DataTemplate(typeof(ImageCell));
            dataTemplate.SetBinding(TextCell.TextProperty, "Title");
            dataTemplate.SetBinding(TextCell.DetailProperty, "Text");
            dataTemplate.SetBinding(TextCell.DetailColorProperty, "DetailColor");
            dataTemplate.SetBinding(ImageCell.ImageSourceProperty, "IconSource");
            dataTemplate.SetBinding(TextCell.TextColorProperty, "TextColor");

            ItemTemplate = dataTemplate;

            // No entry in MenuListData targets NotInitialized, so this finds nothing and leaves
            // the selection empty.
            SetSelectedItem(IN_Target: TargetPage.NotInitialized);
        }
    }
}
