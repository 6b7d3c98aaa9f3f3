/*
 * Runs a desktop pet: a bug image that wanders at random over the virtual screen, plus a grid of
 * slots that hold file or folder shortcuts drawn with their shell icons. The constructor reads the
 * configuration and then builds everything in a fixed order: context menu, LoadConfiguration, then
 * AddItems, which needs the static mainWindow and the placeholder image that LoadConfiguration
 * sets. A 100 ms DispatcherTimer drives the walk, turning and moving one step per tick. A right
 * click toggles an "active" look together with the slots, and that stops or restarts the walk.
 * Slot contents are stored in the configuration under each Image control's name and can be added,
 * launched, removed or swapped by drag and drop. The kill menu item starts a one-second timer that
 * closes the window, and while that timer is enabled every input handler ignores the user.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Reflection;
using System.Net;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace DrareRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region [  ] - Variables


        //Walking
        DispatcherTimer walkAnimator;
        /// <summary>
        /// One-shot, one-second timer started by the kill menu item. Its IsEnabled doubles as the
        /// "dying" flag that the mouse, drop and menu handlers check before doing anything.
        /// </summary>
        DispatcherTimer closeAnimator;
        /// <summary>
        /// Frame counter for the walk cycle, running 1 to 7. Frame 7 resets it to 0, so the next
        /// tick's increment brings it back to 1.
        /// </summary>
        int walkStep;
        /// <summary>
        /// Ticks spent walking since the last reset. Once it passes 250 at the start of a frame
        /// cycle, the bug stops and looks around instead.
        /// </summary>
        int walkStepsDone;
        /// <summary>
        /// Position 0 to 4 in the look-around sequence; 0 means no look is in progress.
        /// </summary>
        int lookStep;
        /// <summary>
        /// When true, the next tick picks a new random nextStop instead of animating.
        /// </summary>
        Boolean reachedTarget;
        /// <summary>
        /// Mirrors the Walkanimation setting. When false, the walk timer keeps ticking but each
        /// tick returns at once.
        /// </summary>
        Boolean runAnimation;
        /// <summary>
        /// Target point for the window's centre, in screen coordinates with whole-pixel values.
        /// </summary>
        Vector nextStop;

        //General
        ContextMenu menu;
        /// <summary>
        /// True while the active image is shown and the walk timer is stopped.
        /// </summary>
        Boolean overlayerVisible;
        /// <summary>
        /// True while the numbered slot images are shown. ContextMenuClose uses it to tell a
        /// Ctrl-opened menu from a toggled overlay.
        /// </summary>
        Boolean itemsVisible;
        Random rand;
        /// <summary>
        /// Default image; DisableOverlayerVisibility restores it.
        /// </summary>
        BitmapImage theBug;
        /// <summary>
        /// Image shown while the overlay is active: either the built-in active image or a custom
        /// one from the configuration.
        /// </summary>
        BitmapImage theBugActive;
        /// <summary>
        /// Placeholder shown in empty slots. It is public because the static AddItems and
        /// RemoveTool reach it through mainWindow.
        /// </summary>
        public BitmapImage iconField;
        /// <summary>
        /// Virtual screen width and height seen on the previous tick; a change hides the bug and
        /// forces a new target.
        /// </summary>
        System.Drawing.Point lastScreen;

        /// <summary>
        /// Set in LoadConfiguration and used by the static slot methods. Until that runs it is
        /// null, so AddItems must be called after LoadConfiguration.
        /// </summary>
        public static MainWindow mainWindow;

        #endregion [ ]


        #region [  ] - Main


        /// <summary>
        /// Setup order matters. The config must exist and be read before LoadConfiguration applies
        /// it, and AddItems needs mainWindow and iconField from LoadConfiguration.
        /// </summary>
        public MainWindow()
        {
            // Runs outside the try so that mainLogo and mainGrid exist before any setup step
            // touches them.
            InitializeComponent();

            try
            {
                //Check for single instance and if config exists
                String prName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

                // The current process is counted too, so a count above 1 means another copy with
                // the same process name is running. The return skips all further setup.
                if (System.Diagnostics.Process.GetProcessesByName(prName).Length > 1)
                {
                    this.Close();
                    return;
                }

                if (!Configuration.CheckConfig())
                {
                    MessageBox.Show("Sorry, the configuration file config.xml couldn't be found!\r\n\r\n", "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.Close();
                    return;
                }

                // Loads the settings that every GetConfig call below reads.
                Configuration.ReadConfig();

                // Blocks the constructor until the version request answers or fails, so the window
                // appears only after that.
                CheckForUpdates();
                AddContextMenu();
                LoadConfiguration();
                AddItems(mainGrid);
            }
            catch (Exception ex)
            {
                // Whatever step threw, the steps after it are skipped and the window stays open in
                // a partly set-up state.
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Saves the settings, including the last position written by mainLogo_MouseLeave, but only
        /// while the config file is still present. It then stops both timers so no tick runs
        /// against a closing window.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (Configuration.CheckConfig())
                {
                    Configuration.SaveConfig();
                }

                if (walkAnimator != null)
                {
                    walkAnimator.Stop();
                    walkAnimator = null;
                }

                if (closeAnimator != null)
                {
                    closeAnimator.Stop();
                    closeAnimator = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The first tick comes one second after the kill item starts the timer, so the killed
        /// image stays visible for that long. Stopping first keeps a second tick from calling Close
        /// again.
        /// </summary>
        void closeAnimator_Tick(object sender, EventArgs e)
        {
            try
            {
                closeAnimator.Stop();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Shows the settings dialog modally, then saves and re-applies the settings whatever the
        /// dialog returned. Re-applying also resets the walk state and hides the overlay and slots.
        /// </summary>
        private void OpenConfiguration()
        {
            try
            {
                Config config = new Config();

                config.ShowDialog();

                Configuration.SaveConfig();
                LoadConfiguration();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Called from the constructor and after the settings dialog. It reloads images, applies
        /// the TopMost, walk and autostart settings, resets the walk state, and puts the window
        /// back at its stored position. It creates the timers once and ends by hiding the overlay
        /// and slots, which starts the walk timer.
        /// </summary>
        private void LoadConfiguration()
        {
            try
            {
                // Relative pack-style URI that resolves to an image resource built into the
                // assembly.
                Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon.png", UriKind.RelativeOrAbsolute);
                theBug = new BitmapImage(uri);

                uri = new Uri("/DrareRex;component/Images/Bitmap.bmp", UriKind.RelativeOrAbsolute);
                iconField = new BitmapImage(uri);

                mainLogo.Source = theBug;
                // A setting that Convert.ToBoolean cannot parse throws here, and the catch below
                // then skips every later step of this method.
                this.Topmost = Convert.ToBoolean(Configuration.GetConfig("TopMost"));
                runAnimation = Convert.ToBoolean(Configuration.GetConfig("Walkanimation"));

                // Adds or removes the startup shortcut every time settings are applied, so the
                // shortcut follows the Autostart value.
                if (Convert.ToBoolean(Configuration.GetConfig("Autostart")))
                {
                    ShortcutHelper.AddShortcutToStartupGroup();
                }
                else
                {
                    ShortcutHelper.DeleteShortcutFromStartupGroup();
                }

                uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-Active.png", UriKind.RelativeOrAbsolute);
                theBugActive = new BitmapImage(uri);

                // A custom overlay replaces the active image only when it is switched on and a
                // path is set. new Uri(string) needs an absolute path or URI. An overlay that
                // can't be loaded keeps the default active image, and the rest still applies.
                if ((Convert.ToBoolean(Configuration.GetConfig("UseCustomOverlayer"))) && (!string.IsNullOrEmpty(Configuration.GetConfig("Overlayer").ToString())))
                {
                    try
                    {
                        uri = new Uri(Configuration.GetConfig("Overlayer").ToString());
                        theBugActive = new BitmapImage(uri);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Sorry, the overlayer image couldn't be loaded!\r\n\r\n" + ex.Message, "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

                // Must happen before AddItems, which reads iconField through this static
                // reference.
                mainWindow = this;

                // Walk state starts at frame 1, with no steps done and no look in progress.
                // reachedTarget is true, so the first tick chooses a target.
                walkStep = 1;
                walkStepsDone = 0;
                lookStep = 0;
                reachedTarget = true;
                overlayerVisible = false;
                itemsVisible = false;
                // Seeded from a new Guid's hash rather than the clock.
                rand = new Random(Guid.NewGuid().GetHashCode());

                // Only the left and top edges are checked. For example, a stored LocationX of
                // -5000 with VirtualScreenLeft at -1920 becomes -1920.
                if (Convert.ToInt32(Configuration.GetConfig("LocationX")) < SystemParameters.VirtualScreenLeft)
                {
                    Configuration.SetConfig("LocationX", (int)SystemParameters.VirtualScreenLeft);
                }

                if (Convert.ToInt32(Configuration.GetConfig("LocationY")) < SystemParameters.VirtualScreenTop)
                {
                    Configuration.SetConfig("LocationY", (int)SystemParameters.VirtualScreenTop);
                }

                this.Left = Convert.ToInt32(Configuration.GetConfig("LocationX"));
                this.Top = Convert.ToInt32(Configuration.GetConfig("LocationY"));

                // Rotates the logo about its own centre. The walk turns it one degree per tick,
                // and each load resets it to 0, facing up.
                RotateTransform rotTransform = new RotateTransform();
                rotTransform.Angle = 0;
                rotTransform.CenterX = mainLogo.Width / 2;
                rotTransform.CenterY = mainLogo.Height / 2;
                mainLogo.RenderTransform = rotTransform;

                // Created only once, so re-applying settings doesn't attach a second Tick handler
                // and double the speed.
                if (closeAnimator == null)
                {
                    closeAnimator = new DispatcherTimer();
                    closeAnimator.Interval = TimeSpan.FromSeconds(1);
                    closeAnimator.Tick += new EventHandler(closeAnimator_Tick);
                }

                if (walkAnimator == null)
                {
                    walkAnimator = new DispatcherTimer();
                    walkAnimator.Interval = TimeSpan.FromMilliseconds(100);
                    walkAnimator.Tick += new EventHandler(walkAnimator_Tick);
                }

                // DisableOverlayerVisibility calls walkAnimator.Start, so walking begins here.
                DisableOverlayerVisibility();
                DisableItemsVisibility();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Each tick does one thing. Either it picks a new random target inside the allowed area,
        /// or it advances the leg frame and then turns one degree toward the target or moves one
        /// pixel. After more than 250 walking ticks it slows to one tick per second and plays a
        /// four-step look-around, then either walks again or looks once more.
        /// </summary>
        void walkAnimator_Tick(object sender, EventArgs e)
        {
            try
            {
                // Returns before lastScreen is updated, so screen changes made while walking is
                // off are not tracked.
                if (!runAnimation)
                {
                    return;
                }

                // The window is hidden by the screen-size check below and shown again on the next
                // tick that runs.
                if (this.Visibility == Visibility.Hidden)
                {
                    this.Visibility = Visibility.Visible;
                }

                if (reachedTarget)
                {
                    //Find new stopping point
                    int cornerMinX = (int)SystemParameters.VirtualScreenLeft + (int)this.Width / 2;
                    int cornerMaxX = (int)SystemParameters.VirtualScreenWidth + (int)SystemParameters.VirtualScreenLeft - (int)this.Width / 2;
                    int cornerMinY = (int)SystemParameters.VirtualScreenTop + (int)this.Height / 2;
                    int cornerMaxY = (int)SystemParameters.VirtualScreenHeight + (int)SystemParameters.VirtualScreenTop - (int)this.Height / 2;

                    // Custom borders apply only when both keys are present and UseBorders is true.
                    // The value is read as x,y,width,height.
                    if ((Configuration.GetConfig("Borders") != null) && Configuration.GetConfig("UseBorders") != null && (Convert.ToBoolean(Configuration.GetConfig("UseBorders"))))
                    {
                        String borders = Configuration.GetConfig("Borders").ToString();

                        if (!String.IsNullOrEmpty(borders))
                        {                        
                            String[] split = borders.Split(',');

                            // Any other number of parts leaves the full virtual-screen bounds in
                            // place.
                            if (split.Length == 4)
                            {
                                // For example, "100,50,800,600" with the 320 px window gives left
                                // 260, right 740, top 210, bottom 490. So right works out to x +
                                // width - Width/2 and the window stays inside the area.
                                int left = Convert.ToInt32(split[0].Trim()) + (int)this.Width / 2;
                                int right = left + Convert.ToInt32(split[2].Trim()) - (int)this.Width;

                                int top = Convert.ToInt32(split[1].Trim()) + (int)this.Height / 2;
                                int bottom = top + Convert.ToInt32(split[3].Trim()) - (int)this.Height;

                                //Overwrite borders with the custom ones
                                if ((left > cornerMinX) && (left < cornerMaxX))
                                {
                                    cornerMinX = left;
                                }

                                if ((right > cornerMinX) && (right < cornerMaxX))
                                {
                                    cornerMaxX = right;
                                }

                                if ((top > cornerMinY) && (top < cornerMaxY))
                                {
                                    cornerMinY = top;
                                }

                                if ((bottom > cornerMinY) && (bottom < cornerMaxY))
                                {
                                    cornerMaxY = bottom;
                                }
                            }
                        }
                    }
                    
                    // The upper bound of Random.Next is exclusive, so the target's x runs from
                    // cornerMinX to cornerMaxX - 1.
                    nextStop.X = rand.Next(cornerMinX, cornerMaxX);
                    nextStop.Y = rand.Next(cornerMinY, cornerMaxY);
                    reachedTarget = false;
                }
                else
                {
                    // walkStep runs 2 to 7, then 0 to 1. walkStepsDone keeps counting through the
                    // look-around as well.
                    walkStep++;
                    walkStepsDone++;

                    // The look-around can only start at the beginning of a frame cycle, when
                    // walkStep is 1.
                    if (walkStep == 1)
                    {
                        // At the 100 ms pace, 250 ticks is about 25 seconds of walking.
                        if (walkStepsDone > 250)
                        {
                            if (walkAnimator.Interval != TimeSpan.FromSeconds(1))
                            {
                                walkAnimator.Interval = TimeSpan.FromSeconds(1);
                            }

                            // Puts walkStep back to 0, so the next tick increments it to 1 and
                            // returns here again. The bug stays in place for the whole look
                            // sequence.
                            walkStep--;
                            lookStep++;

                            // lookStep 1 to 4 shows right, front, left, front, one step per
                            // one-second tick.
                            if (lookStep == 1)
                            {
                                Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-Look-Right.png", UriKind.RelativeOrAbsolute);
                                mainLogo.Source = new BitmapImage(uri);
                            }

                            if (lookStep == 2)
                            {
                                Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon.png", UriKind.RelativeOrAbsolute);
                                mainLogo.Source = new BitmapImage(uri);
                            }

                            if (lookStep == 3)
                            {
                                Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-Look-Left.png", UriKind.RelativeOrAbsolute);
                                mainLogo.Source = new BitmapImage(uri);
                            }

                            if (lookStep == 4)
                            {
                                Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon.png", UriKind.RelativeOrAbsolute);
                                mainLogo.Source = new BitmapImage(uri);

                                // After the fourth look the sequence starts over. Unless
                                // walkStepsDone is reset, the next tick begins another
                                // look-around.
                                lookStep = 0;

                                //50% chance of starting new walk
                                if (rand.Next(0, 100) >= 50)
                                {
                                    // With the count reset, the next tick at walkStep 1 takes the
                                    // else branch below and restores the 100 ms pace.
                                    walkStepsDone = 0;
                                }
                            }

                            // Skips turning, moving and the screen-size check for this tick.
                            return;
                        }
                        else
                        {
                            // Restores the walking pace after a look-around. The Interval is
                            // assigned only when it differs.
                            if (walkAnimator.Interval != TimeSpan.FromMilliseconds(100))
                            {
                                walkAnimator.Interval = TimeSpan.FromMilliseconds(100);
                            }

                            // Frame 1 of each walk cycle shows the front image.
                            Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon.png", UriKind.RelativeOrAbsolute);
                            mainLogo.Source = new BitmapImage(uri);
                        }
                    }

                    // Frames 2 to 7 each show their own leg image; frame 7 also wraps the counter.
                    if (walkStep == 2)
                    {
                        Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-LeftA.png", UriKind.RelativeOrAbsolute);
                        mainLogo.Source = new BitmapImage(uri);
                    }

                    if (walkStep == 3)
                    {
                        Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-LeftB.png", UriKind.RelativeOrAbsolute);
                        mainLogo.Source = new BitmapImage(uri);
                    }

                    if (walkStep == 4)
                    {
                        Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-LeftC.png", UriKind.RelativeOrAbsolute);
                        mainLogo.Source = new BitmapImage(uri);
                    }

                    if (walkStep == 5)
                    {
                        Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-RightA.png", UriKind.RelativeOrAbsolute);
                        mainLogo.Source = new BitmapImage(uri);
                    }

                    if (walkStep == 6)
                    {
                        Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-RightB.png", UriKind.RelativeOrAbsolute);
                        mainLogo.Source = new BitmapImage(uri);
                    }

                    if (walkStep == 7)
                    {
                        Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-RightC.png", UriKind.RelativeOrAbsolute);
                        mainLogo.Source = new BitmapImage(uri);
                        walkStep = 0;
                    }

                    // Centre of the window in screen coordinates, the point that is compared
                    // against nextStop.
                    Vector pos = new Vector(this.Left + this.Width / 2, this.Top + this.Height / 2);
                    Vector subVec = nextStop - pos;
                    // Atan2 measures from the +x axis with y growing downward, and +90 makes 0
                    // mean up. Examples: a target to the right gives 0 + 90 = 90, above gives -90
                    // + 90 = 0, below gives 180.
                    double ang = Math.Atan2(subVec.Y, subVec.X) * 180 / Math.PI + 90;
                    // Flooring to whole degrees lets the one-degree steps, which start from 0,
                    // land exactly on the heading so the move branch can run.
                    ang = Math.Floor(ang);

                    // Maps the 180 to 270 range onto -180 to -90. Example: a target to the left
                    // gives 180 + 90 = 270, which becomes -90.
                    if (ang > 180)
                    {
                        ang -= 360;
                    }

                    RotateTransform rotateTransform = (RotateTransform)mainLogo.RenderTransform;

                    // The bug turns until it faces the heading exactly and moves only then. The
                    // heading is recomputed every tick, so after a pixel of movement it may turn
                    // again.
                    if (rotateTransform.Angle < ang)
                    {
                        rotateTransform.Angle += 1;
                        mainLogo.RenderTransform = rotateTransform;
                    }
                    else if (rotateTransform.Angle > ang)
                    {
                        rotateTransform.Angle -= 1;
                        mainLogo.RenderTransform = rotateTransform;
                    }
                    else
                    {
                        // Each axis moves by one pixel toward the target, so the path runs
                        // diagonally until one axis lines up and then goes straight.
                        if (nextStop.X > this.Left + this.Width / 2)
                        {
                            this.Left += 1;
                        }

                        if (nextStop.X < this.Left + this.Width / 2)
                        {
                            this.Left -= 1;
                        }

                        if (nextStop.Y > this.Top + this.Height / 2)
                        {
                            this.Top += 1;
                        }

                        if (nextStop.Y < this.Top + this.Height / 2)
                        {
                            this.Top -= 1;
                        }

                        // Arrival needs exact equality, which relies on the target and the centre
                        // both sitting on whole pixels.
                        if ((nextStop.X == this.Left + this.Width / 2) && (nextStop.Y == this.Top + this.Height / 2))
                        {
                            reachedTarget = true;
                        }
                    }

                    // A change in virtual screen size, such as a monitor being added or removed,
                    // drops the target and hides the window. The next tick shows it again and
                    // picks a target inside the new bounds.
                    if ((int)SystemParameters.VirtualScreenWidth != lastScreen.X || (int)SystemParameters.VirtualScreenHeight != lastScreen.Y)
                    {
                        reachedTarget = true;
                        this.Visibility = Visibility.Hidden;
                    }
                }

                // Reached on target-picking and walking ticks only; look-around ticks return
                // earlier.
                lastScreen = new System.Drawing.Point((int)SystemParameters.VirtualScreenWidth, (int)SystemParameters.VirtualScreenHeight);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Left button: a double click minimizes and a single press drags the window. Right button:
        /// toggles the overlay and slots together, unless left Ctrl is held (that opens the context
        /// menu instead) or the menu is already open. Nothing happens while the kill timer runs.
        /// </summary>
        private void mainLogo_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (closeAnimator.IsEnabled)
                {
                    return;
                }

                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    if (e.ClickCount == 2)
                    {
                        this.WindowState = WindowState.Minimized;
                    }
                    else
                    {
                        // DragMove returns only when the button is released, so the new position
                        // is in place once this call returns.
                        this.DragMove();
                    }
                }

                if (Mouse.RightButton == MouseButtonState.Pressed)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl))
                    {
                        return;
                    }

                    if (mainLogo.ContextMenu.IsVisible)
                    {
                        return;
                    }

                    if (!overlayerVisible)
                    {
                        EnableOverlayerVisibility();
                        EnableItemsVisibility();
                    }
                    else
                    {
                        DisableOverlayerVisibility();
                        DisableItemsVisibility();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Keeps the current position in the settings so a later save or load restores it.
        /// </summary>
        private void mainLogo_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Configuration.SetConfig("LocationX", (int)this.Left);
                Configuration.SetConfig("LocationY", (int)this.Top);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        #endregion [ ]


        #region [  ] - Context Menu


        /// <summary>
        /// Builds the five-item menu with identical styling. MenuItemClicked tells the items apart
        /// by their Header text, so these strings must match the ones compared there exactly.
        /// </summary>
        private void AddContextMenu()
        {
            try
            {
                menu = new ContextMenu();
                menu.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));

                MenuItem menuItem1 = new MenuItem();
                menuItem1.Header = "KiLl ThE BuG";
                menuItem1.Background = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));
                menuItem1.Foreground = Brushes.White;
                menuItem1.BorderThickness = new Thickness(0, 0, 0, 0);
                menuItem1.Click += new RoutedEventHandler(MenuItemClicked);
                menu.Items.Add(menuItem1);

                MenuItem menuItem2 = new MenuItem();
                menuItem2.Header = "CoNfIgUrE ThE BuG";
                menuItem2.Background = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));
                menuItem2.Foreground = Brushes.White;
                menuItem2.BorderThickness = new Thickness(0, 0, 0, 0);
                menuItem2.Click += new RoutedEventHandler(MenuItemClicked);
                menu.Items.Add(menuItem2);

                MenuItem menuItem3 = new MenuItem();
                menuItem3.Header = "AbOuT ThE BuG";
                menuItem3.Background = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));
                menuItem3.Foreground = Brushes.White;
                menuItem3.BorderThickness = new Thickness(0, 0, 0, 0);
                menuItem3.Click += new RoutedEventHandler(MenuItemClicked);
                menu.Items.Add(menuItem3);

                MenuItem menuItem4 = new MenuItem();
                menuItem4.Header = "OpEn ThE BuG HeLpCeNtEr";
                menuItem4.Background = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));
                menuItem4.Foreground = Brushes.White;
                menuItem4.BorderThickness = new Thickness(0, 0, 0, 0);
                menuItem4.Click += new RoutedEventHandler(MenuItemClicked);
                menu.Items.Add(menuItem4);

                MenuItem menuItem5 = new MenuItem();
                menuItem5.Header = "GeT ThE BuG OvErLaYeR";
                menuItem5.Background = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));
                menuItem5.Foreground = Brushes.White;
                menuItem5.BorderThickness = new Thickness(0, 0, 0, 0);
                menuItem5.Click += new RoutedEventHandler(MenuItemClicked);
                menu.Items.Add(menuItem5);

                mainLogo.ContextMenu = menu;
                // These handlers allow the menu only while left Ctrl is held, and they tie the
                // overlay to its lifetime.
                mainLogo.ContextMenuOpening += new ContextMenuEventHandler(ContextMenuOpen);
                mainLogo.ContextMenuClosing += new ContextMenuEventHandler(ContextMenuClose);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Dispatches on the exact header string of the clicked item.
        /// </summary>
        void MenuItemClicked(object sender, EventArgs e)
        {
            try
            {
                MenuItem mi = (MenuItem)sender;

                if (mi.Header.ToString() == "KiLl ThE BuG")
                {
                    Uri uri = new Uri("/DrareRex;component/Images/Debug-Bug-icon-Killed.png", UriKind.RelativeOrAbsolute);
                    mainLogo.Source = new BitmapImage(uri);

                    // Stops the walk so the killed image is not replaced, then lets closeAnimator
                    // close the window after one second.
                    walkAnimator.Stop();
                    closeAnimator.Start();
                }

                if (mi.Header.ToString() == "CoNfIgUrE ThE BuG")
                {
                    OpenConfiguration();
                }

                if (mi.Header.ToString() == "AbOuT ThE BuG")
                {
                    // Process.Start with a web address opens it through the shell's default
                    // handler.
                    Process.Start("http://www.bughome.example");
                }

                if (mi.Header.ToString() == "OpEn ThE BuG HeLpCeNtEr")
                {
                    Process.Start("http://www.bughome.example/help.php");
                }

                if (mi.Header.ToString() == "GeT ThE BuG OvErLaYeR")
                {
                    Process.Start("http://www.bughome.example/gallery.php");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Cancels the menu by marking the event handled unless left Ctrl is down and the bug is
        /// not dying. When allowed, it shows the active image and stops walking but leaves the
        /// slots hidden.
        /// </summary>
        void ContextMenuOpen(Object sender, ContextMenuEventArgs e) 
        {   
            try
            {
                if (!Keyboard.IsKeyDown(Key.LeftCtrl) || closeAnimator.IsEnabled)
                {
                    e.Handled = true;
                    return;
                }

                EnableOverlayerVisibility();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// When only the overlay is shown (the menu was opened with Ctrl), closing the menu reverts
        /// it. If the slots are also visible, the right-click toggle state is kept.
        /// </summary>
        void ContextMenuClose(Object sender, ContextMenuEventArgs e)
        {
            try
            {
                if (closeAnimator.IsEnabled)
                {
                    return;
                }

                if (overlayerVisible && !itemsVisible)
                {
                    DisableOverlayerVisibility();
                    DisableItemsVisibility();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        #endregion [ ]


        #region [  ] - Overlay & Items


        /// <summary>
        /// Stopping the walk keeps the timer from swapping the active image for a walking frame.
        /// </summary>
        private void EnableOverlayerVisibility()
        {
            try
            {
                this.overlayerVisible = true;

                mainLogo.Source = theBugActive;
                walkAnimator.Stop();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
 
        /// <summary>
        /// Start is also called when the timer is already running, for example on every settings
        /// load.
        /// </summary>
        private void DisableOverlayerVisibility()
        {
            try
            {
                this.overlayerVisible = false;

                mainLogo.Source = theBug;
                walkAnimator.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Shows only elements named image1 to image64; names that aren't found are skipped.
        /// </summary>
        private void EnableItemsVisibility()
        {
            try
            {
                this.itemsVisible = true;

                for (int i = 1; i < 65; i++)
                {
                    String name = "image" + i.ToString();
                    Image control = (Image)mainGrid.FindName(name);

                    if (control != null)
                    {
                        control.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed, so the slots keep their layout space.
        /// </summary>
        private void DisableItemsVisibility()
        {
            try
            {
                this.itemsVisible = false;

                for (int i = 1; i < 65; i++)
                {
                    String name = "image" + i.ToString();
                    Image control = (Image)mainGrid.FindName(name);

                    if (control != null)
                    {
                        control.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Works in two passes. First, every grid child other than mainLogo gets the placeholder
        /// and loses its tooltip. Then every config row whose key contains "image" (any case) and
        /// whose value is an existing file or folder gets that path's large shell icon and tooltip,
        /// on the child named exactly like the key. Every grid child must be an Image, or the cast
        /// throws and the catch ends the pass.
        /// </summary>
        public static void AddItems(Grid grid)
        {
            try
            {
                for (int i = 0; i < grid.Children.Count; i++)
                {
                    Image control = (Image)grid.Children[i];
                    
                    if (control.Name != "mainLogo")
                    {
                        control.Source = mainWindow.iconField;
                        control.ToolTip = null;
                    }
                }

                foreach (DataRow setting in Configuration.GetConfigTable().Rows)
                {
                    // Matching on "image" is case-insensitive, but assigning to a child below
                    // needs an exact name match. A key without a matching child gets no icon.
                    if (setting.Field<String>("Key").ToLower().Contains("image"))
                    {
                        String value = setting.Field<Object>("value").ToString();

                        // An empty value means an empty slot; it keeps the placeholder from the
                        // first pass.
                        if (value != "")
                        {
                            if (File.Exists(value) || Directory.Exists(value))
                            {
                                Win32Helper.SHFILEINFO shfi = new Win32Helper.SHFILEINFO();
                                // With SHGFI_ICON the call puts a large icon handle in hIcon, and
                                // DestroyIcon below releases it after use.
                                Win32Helper.SHGetFileInfo(value, 0, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)(Win32Helper.FileInfoFlags.SHGFI_ICON | Win32Helper.FileInfoFlags.SHGFI_LARGEICON));

                                using (System.Drawing.Icon myIcon = System.Drawing.Icon.FromHandle(shfi.hIcon))
                                {
                                    // The GDI bitmap is converted to a WPF ImageSource inside the
                                    // using blocks, before it and the icon wrapper are disposed.
                                    using (System.Drawing.Bitmap bitmap = myIcon.ToBitmap())
                                    {
                                        for (int i = 0; i < grid.Children.Count; i++)
                                        {
                                            Image control = (Image)grid.Children[i];

                                            if (control.Name == setting.Field<String>("Key"))
                                            {
                                                control.Source = ImageHelper.BitmapToImageSource(bitmap, System.Drawing.Imaging.ImageFormat.Png);

                                                String toolTipString = "";

                                                // A folder's tooltip is its full path. A file's
                                                // tooltip is the description from its version
                                                // resource, or its full path when that description
                                                // is empty.
                                                if (Directory.Exists(value))
                                                {
                                                    toolTipString = value;
                                                }
                                                else
                                                {
                                                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(value);
                                                    toolTipString = fileVersionInfo.FileDescription;

                                                    if (String.IsNullOrEmpty(toolTipString))
                                                    {
                                                        toolTipString = fileVersionInfo.FileName;
                                                    }
                                                }

                                                control.SetValue(ToolTipService.ToolTipProperty, toolTipString);
                                                // Only the first child with the matching name is
                                                // updated.
                                                break;
                                            }
                                        }
                                    }
                                }

                                // Icon.FromHandle doesn't own the handle, so the shell's icon is
                                // freed here.
                                Win32Helper.DestroyIcon(shfi.hIcon);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Gives one slot the same icon and tooltip as AddItems, then stores the path under the
        /// control's name and saves the settings at once. Callers check beforehand that the path
        /// exists.
        /// </summary>
        public static void AddTool(Image control, String file)
        {
            try
            {
                Win32Helper.SHFILEINFO shfi = new Win32Helper.SHFILEINFO();
                Win32Helper.SHGetFileInfo(file, 0, ref shfi, (uint)Marshal.SizeOf(shfi), (uint)(Win32Helper.FileInfoFlags.SHGFI_ICON | Win32Helper.FileInfoFlags.SHGFI_LARGEICON));

                using (System.Drawing.Icon myIcon = System.Drawing.Icon.FromHandle(shfi.hIcon))
                {
                    using (System.Drawing.Bitmap bitmap = myIcon.ToBitmap())
                    {
                        control.Source = ImageHelper.BitmapToImageSource(bitmap, System.Drawing.Imaging.ImageFormat.Png);

                        String toolTipString = "";

                        if (Directory.Exists(file))
                        {
                            toolTipString = file;
                        }
                        else
                        {
                            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(file);
                            toolTipString = fileVersionInfo.FileDescription;

                            if (String.IsNullOrEmpty(toolTipString))
                            {
                                toolTipString = fileVersionInfo.FileName;
                            }
                        }

                        control.SetValue(ToolTipService.ToolTipProperty, toolTipString);
                    }
                }

                Win32Helper.DestroyIcon(shfi.hIcon);

                Configuration.SetConfig(control.Name, file);
                Configuration.SaveConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns at once for an empty slot. A stored path that is neither an existing folder nor
        /// an existing file is cleared and saved without a prompt. Otherwise it asks for
        /// confirmation, showing the folder path or the file's description, and only a Yes resets
        /// the slot to the placeholder and clears its setting.
        /// </summary>
        public static void RemoveTool(Image control)
        {
            try
            {
                if (String.IsNullOrEmpty(Configuration.GetConfig(control.Name).ToString()))
                {
                    return;
                }

                String file = Configuration.GetConfig(control.Name).ToString();

                // For a file, the confirmation text uses the version description in place of the
                // path, falling back to the full path.
                if (!Directory.Exists(file))
                {
                    if (File.Exists(file))
                    {
                        FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(file);
                        file = fileVersionInfo.FileDescription;

                        if (String.IsNullOrEmpty(file))
                        {
                            file = fileVersionInfo.FileName;
                        }
                    }
                    else
                    {
                        Configuration.SetConfig(control.Name, "");
                        Configuration.SaveConfig();
                        return;
                    }
                }

                MessageBoxResult result = MessageBox.Show(String.Format("Are you sure you want to delete {0}?", file), "DrareRex", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No)
                {
                    return;
                }

                control.Source = mainWindow.iconField;
                control.ToolTip = null;

                Configuration.SetConfig(control.Name, "");
                Configuration.SaveConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Left Ctrl plus the left button starts an internal drag whose text payload carries the
        /// source slot's name for Item_Drop. DoDragDrop does not return until the drop ends, and
        /// any exception is ignored.
        /// </summary>
        private void Item_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    try
                    {
                        Image control = (Image)sender;
                        DragDrop.DoDragDrop(control, "INTERNAL IMAGE SWITCH;" + control.Name, DragDropEffects.All);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Takes two payloads. Files dropped from the shell fill the target slot, and text from
        /// Item_PreviewMouseDown swaps two slots. The checks are separate, so a drop carrying both
        /// formats runs both. Nothing happens while the kill timer runs.
        /// </summary>
        private void Item_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (closeAnimator.IsEnabled)
                {
                    return;
                }

                Image control = (Image)sender;

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    String[] data = (String[])e.Data.GetData(DataFormats.FileDrop);
                    // Only the first of several dropped paths is used.
                    String file = data[0];

                    // Any path containing ".lnk" is opened as a shortcut, and the shortcut itself
                    // is stored, not its target. A non-empty target that is neither an existing
                    // file nor an existing folder is rejected.
                    if (file.ToLower().Contains(".lnk"))
                    {
                        IWshRuntimeLibrary.WshShell wshShell = new IWshRuntimeLibrary.WshShell();
                        IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)wshShell.CreateShortcut(file);

                        if (!String.IsNullOrEmpty(sc.TargetPath) && !File.Exists(sc.TargetPath) && !Directory.Exists(sc.TargetPath))
                        {
                            MessageBox.Show("The shortcut points to a not reachable target!", "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }

                    // Stores the dropped path itself, a shortcut file included, provided it exists
                    // as a file or folder.
                    if (File.Exists(file) || Directory.Exists(file))
                    {
                        AddTool(control, file);
                    }
                }

                if (e.Data.GetDataPresent(DataFormats.Text))
                {
                    String textValue = e.Data.GetData(DataFormats.Text).ToString();

                    // Text of the form "INTERNAL IMAGE SWITCH;<name>" comes from
                    // Item_PreviewMouseDown. It swaps stored paths, icons and tooltips between the
                    // two slots. Dropping on the source slot changes nothing.
                    if (textValue.Contains("INTERNAL IMAGE SWITCH"))
                    {
                        // The part after the semicolon is the source slot's control name, looked
                        // up in the same grid.
                        String[] split = textValue.Split(';');
                        Image draggedControl = (Image)mainGrid.FindName(split[1]);

                        // The stored values are swapped and saved before the images and tooltips,
                        // so the settings match the new layout even if a later step throws.
                        String draggedValue = Configuration.GetConfig(draggedControl.Name).ToString();
                        String targetValue = Configuration.GetConfig(control.Name).ToString();

                        Configuration.SetConfig(draggedControl.Name, targetValue);
                        Configuration.SetConfig(control.Name, draggedValue);
                        Configuration.SaveConfig();

                        ImageSource temp1 = draggedControl.Source;
                        draggedControl.Source = control.Source;
                        control.Source = temp1;

                        // Captures the target's tooltip as a string, or null for none, before it
                        // is overwritten.
                        Object temp2 = null;

                        if(control.ToolTip != null)
                        {
                            temp2 = control.ToolTip.ToString();
                        }
                        
                        control.ToolTip = draggedControl.ToolTip;
                        draggedControl.ToolTip = temp2;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Left button on a filled slot opens its path through the shell when it still exists and
        /// does nothing otherwise. Left button on an empty slot asks for a file or folder. Right
        /// button offers removal. Nothing happens while the kill timer runs.
        /// </summary>
        private void Item_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (closeAnimator.IsEnabled)
                {
                    return;
                }

                Image control = (Image)sender;

                if (e.ChangedButton == MouseButton.Left)
                {
                    // The slot's stored path; an empty string marks an empty slot.
                    String value = Configuration.GetConfig(control.Name).ToString();

                    if (value != "")
                    {
                        //value is a file or a folder that exists
                        if (File.Exists(value) || Directory.Exists(value))
                        {
                            Process.Start(value);
                        }
                    }
                    else
                    {
                        // With CheckFileExists and ValidateNames off, the user can accept the
                        // preset name "Folder Selection" inside any folder, and the folder part is
                        // taken below. With DereferenceLinks off, choosing a shortcut returns the
                        // shortcut file itself.
                        OpenFileDialog dialog = new OpenFileDialog();

                        dialog.CheckFileExists = false;
                        dialog.CheckPathExists = true;
                        dialog.ValidateNames = false;
                        dialog.DereferenceLinks = false;
                        dialog.FileName = "Folder Selection";
                        dialog.ShowDialog();

                        if (dialog.FileName != "")
                        {
                            String tempValue = dialog.FileName;

                            // A chosen existing file is stored as it is.
                            if (File.Exists(tempValue))
                            {
                                AddTool(control, tempValue);
                            }
                            else
                            {
                                // Any other name is cut back to the folder before it. Example:
                                // "C:\Tools\Folder Selection" gives "C:\Tools", which is stored if
                                // it exists. A name with no backslash is ignored.
                                int slash = tempValue.LastIndexOf('\\');
                                
                                if(slash > 0)
                                {
                                    tempValue = tempValue.Substring(0, slash);

                                    if(Directory.Exists(tempValue))
                                    {
                                        AddTool(control, tempValue);
                                    }
                                }
                            }
                        }
                    }
                }

                // Removal asks for confirmation inside RemoveTool.
                if (e.ChangedButton == MouseButton.Right)
                {
                    RemoveTool(control);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Hover raises a slot to full opacity; leaving drops it back to half.
        /// </summary>
        private void Item_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Image control = (Image)sender;
                control.Opacity = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Item_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                Image control = (Image)sender;
                control.Opacity = 0.5;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Sorry, there appears to be an error!\r\n\r\n" + ex.ToString(), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        #endregion [ ]


        #region [  ] - Update Checker


        /// <summary>
        /// This runs synchronously in the constructor. Any string that, without surrounding white
        /// space, isn't exactly the assembly version counts as newer. Any exception, such as no
        /// network, is swallowed so startup goes on.
        /// </summary>
        private void CheckForUpdates()
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    String newVersion = wc.DownloadString("http://www.bughome.example/version.info");

                    if (newVersion.Trim() != Application.ResourceAssembly.GetName().Version.ToString())
                    {
                        MessageBox.Show(String.Format("A newer version of the BiTBuG is available for download!\r\n\r\n", newVersion), "DrareRex", MessageBoxButton.OK, MessageBoxImage.Information);
                        // The flag goes into the in-memory settings and is written on the next
                        // save, such as when the window closes.
                        Configuration.SetConfig("NewVersionShown", true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion  [ ]


        #region [  ] - Webpage Helper


        /// <summary>
        /// Returns the folder that holds the executing assembly's file.
        /// </summary>
        public static string GetAppPath()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        #endregion  [ ]
    }
}
