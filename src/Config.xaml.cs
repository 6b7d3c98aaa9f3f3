/*
 * Loads the saved settings into the dialog's check boxes and text boxes when it is built, and
 * writes the edited values back into Configuration's in-memory table when OK is clicked. Both
 * steps go through Configuration.GetConfig and SetConfig, so Configuration.ReadConfig must already
 * have run; otherwise the table lookup hits a null set and the error box below is shown.
 */
using System;
using System.Windows;

namespace DrareRex
{
    /// <summary>
    /// The settings dialog. OK writes the values in memory only; OpenConfiguration saves and
    /// applies them once the dialog is closed.
    /// </summary>
    public partial class Config : Window
    {
        public Config()
        {
            InitializeComponent();

            try
            {
                // A missing key gives null, which Convert.ToBoolean turns into false, while a
                // stored text such as "True" parses; an empty or other text throws, and the boxes
                // after it keep their defaults.
                topMostCheckBox.IsChecked = Convert.ToBoolean(Configuration.GetConfig("TopMost"));
                walkanimationCheckBox.IsChecked = Convert.ToBoolean(Configuration.GetConfig("Walkanimation"));
                autostartCheckBox.IsChecked = Convert.ToBoolean(Configuration.GetConfig("Autostart"));
                useCustomOverlayerCheckBox.IsChecked = Convert.ToBoolean(Configuration.GetConfig("UseCustomOverlayer"));
                // A missing Overlayer key returns null, so ToString throws and ends the loading
                // here.
                overlayerTextBox.Text = Configuration.GetConfig("Overlayer").ToString();
                useBordersCheckBox.IsChecked = Convert.ToBoolean(Configuration.GetConfig("UseBorders"));
                bordersTextBox.Text = Configuration.GetConfig("Borders").ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Comparing with true turns the nullable IsChecked into a plain bool, so an
                // undetermined box is saved as false.
                Configuration.SetConfig("TopMost", topMostCheckBox.IsChecked == true);
                Configuration.SetConfig("Walkanimation", walkanimationCheckBox.IsChecked == true);
                Configuration.SetConfig("Autostart", autostartCheckBox.IsChecked == true);
                Configuration.SetConfig("UseCustomOverlayer", useCustomOverlayerCheckBox.IsChecked == true);
                Configuration.SetConfig("Overlayer", overlayerTextBox.Text);
                Configuration.SetConfig("UseBorders", useBordersCheckBox.IsChecked == true);
                Configuration.SetConfig("Borders", bordersTextBox.Text);

                // Reached only when every SetConfig succeeded; after an exception the dialog stays
                // open, though the settings already set keep their new values in memory.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
