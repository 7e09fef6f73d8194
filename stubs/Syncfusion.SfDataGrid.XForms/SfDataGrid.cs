// Stand-in for the Syncfusion Xamarin data grid (not served by NuGet here): a header row and one
// row per ItemsSource item, text columns bound by MappingName and template columns made from
// CellTemplate with the item as BindingContext. Tapping a row selects its item and raises
// GridTapped. SelectedIndex counts the header row as row 0.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public enum SelectionMode { None, Single }

    public enum ColumnSizer { None, Star }

    public class GridColumn
    {
        public string MappingName { get; set; }
        public string HeaderText { get; set; }
        public double Width { get; set; } = -1;
    }

    public class GridTextColumn : GridColumn
    {
    }

    public class GridTemplateColumn : GridColumn
    {
        public DataTemplate CellTemplate { get; set; }
    }

    public class GridTappedEventArgs : EventArgs
    {
        public GridTappedEventArgs(object rowData) => RowData = rowData;

        public object RowData { get; }
    }

    public class SfDataGrid : ContentView
    {
        /// <summary>
        /// Rows are rebuilt only when ItemsSource itself is replaced, not when its collection
        /// changes later, unlike the Syncfusion grid.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfDataGrid), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SfDataGrid)bindable).ShowRows());

        private readonly StackLayout rows = new StackLayout { Spacing = 0 };

        public SfDataGrid()
        {
            Content = rows;
        }

        public event EventHandler<GridTappedEventArgs> GridTapped;

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();
        /// <summary>
        /// These three are stored but ignored in this stub: no columns are generated, a tap selects
        /// even with SelectionMode.None, and column widths are not applied, unlike the Syncfusion
        /// grid.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public ColumnSizer ColumnSizer { get; set; }
        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get; set; } = -1;

        public object SelectedItem
        {
            get => SelectedIndex > 0 ? Items[SelectedIndex - 1] : null;
            set => SelectedIndex = Array.IndexOf(Items, value) + 1;
        }

        private object[] Items => (ItemsSource as IEnumerable)?.Cast<object>().ToArray() ?? new object[0];

        private void ShowRows()
        {
            SelectedIndex = -1;
            rows.Children.Clear();
            rows.Children.Add(Row(Columns.Select(c => (View)new Label { Text = c.HeaderText ?? c.MappingName })));
            foreach (var item in Items)
            {
                var row = Row(Columns.Select(Cell));
                row.BindingContext = item;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) =>
                {
                    SelectedItem = item;
                    GridTapped?.Invoke(this, new GridTappedEventArgs(item));
                };
                row.GestureRecognizers.Add(tap);
                rows.Children.Add(row);
            }
        }

        private static StackLayout Row(System.Collections.Generic.IEnumerable<View> cells)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var cell in cells)
            {
                row.Children.Add(cell);
            }
            return row;
        }

        private static View Cell(GridColumn column)
        {
            if (column is GridTemplateColumn template)
            {
                return (View)template.CellTemplate.CreateContent();
            }
            var label = new Label();
            label.SetBinding(Label.TextProperty, column.MappingName);
            return label;
        }
    }
}
