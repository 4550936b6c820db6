using System;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using DesktopScraperCtrls;


namespace AmazonDesktopScraper
{
    /// <summary>
    /// Interaction logic for LoginCtrl.xaml
    /// </summary>
    public partial class LoginCtrl : System.Windows.Controls.UserControl
    {
        public event EventHandler OnLogin;
        public event EventHandler OnCancel;

        public string Username { get { return txt_Username.Text; } }
        public string Password { get { return txt_Password.Password; } }

        #region Constructor

        public LoginCtrl()
        {
            // This builds the elements from LoginCtrl.xaml and wires both Click handlers, so it
            // must run before any named control is used.
            InitializeComponent();


        }

        #endregion


        #region Events

        /// <summary>
        /// Update the UI with a warning about the Register button being premature.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Register_Click(object sender, RoutedEventArgs e)
        {
            // Only the message changes; nothing is registered here, and each click overwrites
            // whatever txt_Message showed before.
            txt_Message.Text = "Login here once you've activated your account on torsadex.com";
        }

        /// <summary>
        /// Handles a click on the Login button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Login_Click(object sender, RoutedEventArgs e)
        {
            if (OnLogin != null) { OnLogin(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Handles a click on the Cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancel != null) { OnCancel(this, EventArgs.Empty); }
        }

        #endregion

    }
}
