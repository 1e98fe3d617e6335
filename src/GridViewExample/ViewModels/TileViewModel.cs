/*
 * Represents one tile: a header text, its product list and a command that shows a message box when
 * executed.
 */
namespace GridViewExample.ViewModels
{
    using System;
    using Telerik.Windows.Controls;
    using System.Windows;
    using System.Collections.ObjectModel;

    public class TileViewModel 
    {
        public TileViewModel()
        {
            // The list is created here so that callers such as MainViewModel can add to it right
            // after construction.
            this.Products = new ObservableCollection<ProductViewModel>();

            // The lambda ignores its parameter, so every execution shows the same message whatever
            // the button passes.
            this.MyCommand = new DelegateCommand((object p) =>
            {
                this.MyAction();
            });
        }

        private string _Header;

        public string Header
        {
            get { return _Header; }
            set
            {
                _Header = value;
            }
        }

        private ObservableCollection<ProductViewModel> _Products;

        public ObservableCollection<ProductViewModel> Products
        {
            get { return _Products; }
            set
            {
                _Products = value;
            }
        }

        private DelegateCommand _MyCommand;

        public DelegateCommand MyCommand
        {
            get { return _MyCommand; }
            set
            {
                _MyCommand = value;

            }
        }

        public void MyAction()
        {
            MessageBox.Show("Command Executed!");
        }
    }
}
