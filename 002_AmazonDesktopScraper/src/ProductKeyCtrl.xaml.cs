/*
 * Collects a product key, user name and password for activation. The Activate button is enabled
 * only while all three are non-empty. Clicking it generates an installation ID and raises
 * OnUseProductKey, and the host reads the key, credentials and ID through the public properties.
 * ErrorMessage lets the host show or hide an error label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using AmazonDesktopScraper.SMPKASvc;

namespace AmazonDesktopScraper
{
    /// <summary>
    /// Interaction logic for ProductKeyCtrl.xaml
    /// </summary>
    public partial class ProductKeyCtrl : UserControl
    {
        public event EventHandler OnUseProductKey;
        public string InstallationID { get; set; }
        /// <summary>
        /// Only the key is trimmed; Username and Password return the raw text.
        /// </summary>
        public string Productkey { get { return txt_ProductKey.Text.Trim(); } }
        public string Username { get { return txt_Username.Text; } set { txt_Username.Text = value; } }
        public string Password { get { return txt_Password.Password; } }

        public string ErrorMessage
        {
            get { return label_ErrorMessage.Content.ToString(); }
            set
            {
                label_ErrorMessage.Content = value;
                // The label collapses whenever the message is empty and appears otherwise.
                label_ErrorMessage.Visibility = label_ErrorMessage.Content.ToString().Length > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public ProductKeyCtrl()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ProductKeyCtrl_Loaded);
            
        }

        void ProductKeyCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            txt_Username.Focus();
            this.UpdateLayout();
        }

        /// <summary>
        /// A whitespace-only key or user name keeps the button disabled, but any password
        /// characters count.
        /// </summary>
        void ValidateActivateEnabled()
        {
            btn_Activate.IsEnabled = txt_ProductKey.Text.Trim().Length > 0 && 
                txt_Username.Text.Trim().Length > 0 && 
                txt_Password.Password.Length > 0;
        }

        private void btn_Activate_Click(object sender, RoutedEventArgs e)
        {
            string pkLicense = txt_ProductKey.Text.Trim();
            if (pkLicense.Length < 1)
            {
                MessageBox.Show("Please enter your product key...");
                return;
            }
            
            // Each click replaces the previous ID before the event fires, so handlers see the new
            // value.
            InstallationID = Utilities.MakeInstallationID();

            if (OnUseProductKey != null) { OnUseProductKey(this, EventArgs.Empty); }
        }

        private void txt_ProductKey_KeyUp(object sender, KeyEventArgs e)
        {
            ValidateActivateEnabled();
        }

        private void txt_ProductKey_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateActivateEnabled();
        }

        private void txt_Username_TextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateActivateEnabled();
        }

        private void txt_Username_KeyUp(object sender, KeyEventArgs e)
        {
            ValidateActivateEnabled();
        }

        private void txt_Password_KeyUp(object sender, KeyEventArgs e)
        {
            ValidateActivateEnabled();
        }

    }
}
