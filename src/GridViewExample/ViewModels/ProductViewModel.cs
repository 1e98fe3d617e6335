/*
 * Holds one product row's name, description and unit price as plain properties. Setting them
 * raises no change notification, so a bound grid does not see later edits.
 */
namespace GridViewExample.ViewModels
{
    using System.ComponentModel;
    using Telerik.Windows.Controls;
    using System.Windows;

    public class ProductViewModel 
    {

        private string _Name;

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
            }
        }

        private string _Description;

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
            }
        }

        /// <summary>
        /// A decimal holds these whole-number prices exactly, such as 246 or 984 from
        /// MainViewModel.
        /// </summary>
        private decimal _UnitPrice;

        public decimal UnitPrice
        {
            get { return _UnitPrice; }
            set
            {
                _UnitPrice = value;
            }
        }
    }
}
