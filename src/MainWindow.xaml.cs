/*
 * Hosts the monitor window, which starts the Bluetooth remote control service when constructed and
 * hides to a system tray icon instead of closing. The close button only hides the window and shows
 * the tray icon; clicking or double-clicking the icon brings the window back and hides the icon
 * again. On application exit the cursor is restored through the service and the tray icon is torn
 * down. The settings and about buttons hand their targets to the shell to open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using BluetoothRemoteControlService;

namespace BluetoothRemoteControlServiceMonitor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shared by the constructor, the TrayIcon property and the exit handler, which sets it
        /// back to null.
        /// </summary>
        private NotifyIcon trayIcon;

        public MainWindow()
        {
            InitializeComponent();

            // The service is started before the tray icon exists, on every construction of this
            // window.
            StartService();

            //position window

            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;

            //set up tray icon
            System.IO.Stream iconStream = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/BluetoothRemoteControlServiceMonitor;component/Images/TrayIcon.ico")).Stream;

            trayIcon = new NotifyIcon();
            trayIcon.Icon = new System.Drawing.Icon(iconStream);
            // The icon is visible from startup even while the window is showing; ShowMe hides it.
            trayIcon.Visible = true;
            trayIcon.DoubleClick +=
                delegate(object sender, EventArgs args)
                {
                    this.ShowMe();
                };
            trayIcon.Click += delegate(object s, EventArgs e)
            {
                this.ShowMe();
            };

            System.Windows.Application.Current.Exit += new System.Windows.ExitEventHandler(Current_Exit);
        }

        /// <summary>
        /// The getter creates a new NotifyIcon when the field is null, so callers never receive
        /// null.
        /// </summary>
        public NotifyIcon TrayIcon
        {
            get
            {
                if (trayIcon == null)
                {
                    trayIcon = new NotifyIcon();
                }
                return trayIcon;
            }
            set
            {
                trayIcon = value;
            }
        }

        private void ShowMe()
        {
            this.Visibility = System.Windows.Visibility.Visible;
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            TrayIcon.Visible = false;
        }

        private void Current_Exit(object sender, ExitEventArgs e)
        {
            // Any exception during cleanup is swallowed so application exit is not interrupted.
            try
            {
                BluetoothService.RestoreCursor();
                if (TrayIcon != null)
                {
                    // Hiding and clearing the icon before Dispose takes it out of the notification
                    // area.
                    TrayIcon.Visible = false;
                    TrayIcon.Icon = null;
                    TrayIcon.Dispose();
                    TrayIcon = null;
                }
            }
            catch (Exception)
            {

            }
        }

        private void StartService()
        {
            // The service instance is not kept; only its StartService call is made.
            new BluetoothRemoteControlService.BluetoothService().StartService();
        }

        //Handles the drag of the window
        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, so other buttons are ignored.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Hiding rather than closing keeps the window, and the application, running.
            this.Visibility = System.Windows.Visibility.Hidden;
            TrayIcon.Visible = true;
        }

        private void btnTerminate_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("ms-settings:bluetooth");
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/apps/bluetoothmouse");
        }
    }
}
