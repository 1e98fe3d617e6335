/*
 * Builds the sample data: seven tiles headed "Tile 0" to "Tile 6", each with seven products whose
 * names, descriptions and prices are built from the tile and product indexes.
 */
namespace GridViewExample.ViewModels
{
    using System.ComponentModel;
    using Telerik.Windows.Controls;
    using System.Windows;
    using System.Collections.ObjectModel;

    public class MainViewModel 
    {
        public MainViewModel()
        {
            this.Items = new ObservableCollection<TileViewModel>();
            for (int i = 0; i < 7; i++)
            {
                TileViewModel newTile = new TileViewModel();
                newTile.Header = string.Format("Tile {0}",i);

                for (int j = 0; j < 7; j++)
                {
                    // Price depends only on the product index, as (j+2)*123, so product 0 costs
                    // 246 and product 6 costs 984 in every tile.
                    newTile.Products.Add(new ProductViewModel
                        { 
                            Name = string.Format("Product {0}.{1}",i,j), 
                            Description = string.Format("description of Product {0}.{1}",i,j),
                            UnitPrice = (j+2)*123
                        });
                }

                this.Items.Add(newTile);
            }
        }

        private ObservableCollection<TileViewModel> _Items;

        public ObservableCollection<TileViewModel> Items
        {
            get { return _Items; }
            // Replacing the collection raises no notification to the view; only adds and removes
            // inside the collection do.
            set
            {
                _Items = value;
               
            }
        }
    }
}
