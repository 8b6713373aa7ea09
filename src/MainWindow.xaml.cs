/*
 * Drives a RAID controller's command-line tool and Windows diskpart from a WPF window. Every step
 * runs synchronously on the UI thread in a hidden cmd.exe process. Batch scripts embedded as
 * resources are written into gBat_path by ExtractResource and run with a subcommand; each run
 * leaves small result files in that folder (drive count, spare, array, unconfigured-drive and
 * logical-drive ids, disk numbers), which the C# code reads back to build the next command line.
 * The constructor checks a service query and the physical-drive count before the window is usable,
 * and the count also fills comboBox1. button1_Click sends the selected entry to one of seven
 * Create* methods, and most of them run the same fixed chain of delete-spare, delete-array, build,
 * initialize, wait, partition and clean-up steps, reporting through UpdateProgress. Tab two is
 * rebuilt on each selection with 6 or 16 drive buttons, and each button dumps one drive's details
 * into diskdetailview.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Security.Permissions;
using System.Reflection;




namespace WpfApplication2
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Root folder for the extracted scripts and for every result file those scripts leave
        /// behind. The three paths below are built from it, but the command strings further down
        /// spell the same folder out as literals, so both must change together if the folder ever
        /// moves. Window_Closed deletes this folder and its contents recursively.
        /// </summary>
        public static string gBat_path = @"C:\\PromiseApp\\batch\\";
        /// <summary>
        /// Written only by the Create* methods after the user confirms, and deleted at the end of a
        /// finished run or in the cancel branch of a later call. It is therefore on disk only while
        /// a build is in progress or after one returned early.
        /// </summary>
        public static string gGetDiskID_Path = gBat_path + @"GetDiskID.bat";
        /// <summary>
        /// Extracted again before every use (constructor, both tab builders, button2_Click and each
        /// Create* method). The constructor deletes it right after reading the drive count, and the
        /// Create* clean-up paths delete it too, so nothing may assume it is still present.
        /// </summary>
        public static string gGetRaidPhydrvInfo_path = gBat_path + @"GetRaidPhydrvInfo.bat";
        /// <summary>
        /// Extracted and deleted alongside GetDiskID.bat in each confirmed Create* run and in their
        /// cancel branches.
        /// </summary>
        public static string gtest1_path = gBat_path + @"test1.txt";

        /// <summary>
        /// Replaced with a new instance each time WorkMethod runs, so this field refers only to the
        /// worker started last.
        /// </summary>
        private BackgroundWorker worker ;
        /// <summary>
        /// Polled by the loop in testtest. volatile makes a write from another thread visible to
        /// that loop without a lock, which a plain bool field does not promise.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// A single list shared by every drive-button handler. Each click clears it and refills it
        /// with one drive's detail lines. It is created once and moved back into TabItem2G1 on
        /// every tab rebuild, never recreated.
        /// </summary>
        public System.Windows.Controls.ListView diskdetailview = new System.Windows.Controls.ListView();
        /// <summary>
        /// One grid reused as the content of tab two. Both builders clear and refill it instead of
        /// creating a new grid, so diskdetailview always has this grid as its only parent.
        /// </summary>
        private System.Windows.Controls.Grid TabItem2G1 = new System.Windows.Controls.Grid();

        //Resource Extract function
        private void ExtractResource(string resource, string path)
        {
            // Copies an embedded text resource to a file, line by line. The name is the manifest
            // resource name: default namespace, folder and file name joined by dots. A wrong name
            // makes GetManifestResourceStream return null, and the StreamReader constructor then
            // throws ArgumentNullException before anything is written.
            Stream res = this.GetType().Assembly.GetManifestResourceStream(resource);
            StreamReader sr = new StreamReader(res);
            // StreamWriter(path) creates the file or truncates an existing one, so a repeated
            // extraction overwrites the previous copy. The folder must already exist, which the
            // constructor and comboBox1_SelectionChanged ensure for gBat_path.
            StreamWriter sw = new StreamWriter(path);

            while (!sr.EndOfStream) sw.WriteLine(sr.ReadLine());
            // Because each line is written back with WriteLine, line endings become
            // Environment.NewLine and the file always ends with one. For example, two script lines
            // without a final newline come out as two CRLF-terminated lines. The reader decodes as
            // UTF-8 by default and the writer also emits UTF-8.
            sr.Close();
            sw.Close();
        }

        //Strip cmd.exe special characters from values pasted into a command line
        private static string CleanArg(string value)
        {
            // Null passes through unchanged. Concatenating null into a command string adds
            // nothing, so a missing id still runs the command with an empty argument at that spot.
            if (value == null) return value;
            StringBuilder sb = new StringBuilder();
            // Walks the input once and builds a new string, keeping the order of the characters it
            // retains.
            foreach (char ch in value)
            {
                // Removes, rather than escapes, each of seven characters: ampersand, pipe, both
                // angle brackets, caret, double quote and percent. cmd can then not read them as
                // command separators, pipes, redirection, escapes or variable expansion. For
                // example, 3&x becomes 3x and 5%A% becomes 5A, while digits, commas and spaces
                // pass through.
                if ("&|<>^\"%".IndexOf(ch) < 0) sb.Append(ch);
            }
            // An input made only of removed characters gives an empty string, not null.
            return sb.ToString();
        }
        
        //Progress Percentage Update
        private void UpdateProgress(int pValue)
        {
            // Maximum is set on every call, so pValue always reads as a percentage. Callers pass
            // fixed milestones from 0 to 100 in rising order, then 0 again to reset after a
            // finished run or a declined prompt.
            progressBar1.Maximum = 100;
            progressBar1.Value = pValue;
            // This is called from inside long synchronous sequences on the UI thread. The 50 ms
            // sleep plus the WinForms DoEvents pump lets queued window messages be processed
            // between steps, and without it the window would get no chance to handle them until
            // the sequence returns. Each call costs at least 50 ms.
            System.Threading.Thread.Sleep(50);
            System.Windows.Forms.Application.DoEvents();
            
        }

        //Add 6 Buttons at Tab #2
        private void Add6BtnTab()
        {
            // Builds the six-drive layout of tab two. The script is extracted first because the
            // constructor deleted it after startup. Its exphd step is run before ExistedPD is
            // read, and its clstmp step is run once the buttons are in place.
            ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);


            // cmd /c runs the script and exits. WaitForExit blocks the UI thread until it
            // finishes, so ExistedPD is complete before File.ReadAllLines below reads it. A
            // missing ExistedPD makes that read throw FileNotFoundException.
            string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exphd";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            // Add Button
            Button bt1 = new Button();
            // Each button is 75 by 23, top-left aligned and placed purely by its margin. This
            // gives two columns at x 6 and 89 (75 wide plus an 8-pixel gap) and three rows at y 6,
            // 35 and 65. Every button starts disabled and is enabled only when ExistedPD lists its
            // drive.
            bt1.Height = 23;
            bt1.Width = 75;
            bt1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt1.Content = "Disk1";
            bt1.IsEnabled = false;
            bt1.Margin = new System.Windows.Thickness(6, 6, 0, 0);
            // Each button is wired to the handler with the same drive number. The buttons are new
            // objects on every rebuild, so handlers do not pile up on old instances when the tab
            // is selected again.
            bt1.Click += new System.Windows.RoutedEventHandler(buttondisk01_click);
            Button bt2 = new Button();
            bt2.Height = 23;
            bt2.Width = 75;
            bt2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt2.Content = "Disk2";
            bt2.IsEnabled = false;
            bt2.Margin = new System.Windows.Thickness(89, 6, 0, 0);
            bt2.Click += new System.Windows.RoutedEventHandler(buttondisk02_click);
            Button bt3 = new Button();
            bt3.Height = 23;
            bt3.Width = 75;
            bt3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt3.Content = "Disk3";
            bt3.IsEnabled = false;
            bt3.Margin = new System.Windows.Thickness(6, 35, 0, 0);
            bt3.Click += new System.Windows.RoutedEventHandler(buttondisk03_click);
            Button bt4 = new Button();
            bt4.Height = 23;
            bt4.Width = 75;
            bt4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt4.Content = "Disk4";
            bt4.IsEnabled = false;
            bt4.Margin = new System.Windows.Thickness(89, 35, 0, 0);
            bt4.Click += new System.Windows.RoutedEventHandler(buttondisk04_click);
            Button bt5 = new Button();
            bt5.Height = 23;
            bt5.Width = 75;
            bt5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt5.Content = "Disk5";
            bt5.IsEnabled = false;
            bt5.Margin = new System.Windows.Thickness(6, 65, 0, 0);
            bt5.Click += new System.Windows.RoutedEventHandler(buttondisk05_click);
            Button bt6 = new Button();
            bt6.Height = 23;
            bt6.Width = 75;
            bt6.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt6.Content = "Disk6";
            bt6.IsEnabled = false;
            bt6.Margin = new System.Windows.Thickness(89, 65, 0, 0);
            bt6.Click += new System.Windows.RoutedEventHandler(buttondisk06_click);

            // Check exist disk item
            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\ExistedPD");
            // Each line is compared exactly, trailing comma included. A line reading 3, enables
            // Disk3, but 3 without the comma, a leading space, or any number above 6 enables
            // nothing. Repeated lines just set IsEnabled to true again.
            foreach (string x in strAry)
            {
                if (x == "1,") bt1.IsEnabled = true;
                else if (x == "2,") bt2.IsEnabled = true;
                else if (x == "3,") bt3.IsEnabled = true;
                else if (x == "4,") bt4.IsEnabled = true;
                else if (x == "5,") bt5.IsEnabled = true;
                else if (x == "6,") bt6.IsEnabled = true;
            }

            // The list sits under the buttons: its top margin of 107 clears the last row, which
            // starts at 65 and is 23 high.
            diskdetailview.Height = 300;
            diskdetailview.Width = 400;
            diskdetailview.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            diskdetailview.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            diskdetailview.Margin = new System.Windows.Thickness(6, 107, 0, 0);
            // Clearing drops whatever a drive button last showed, so selecting tab two again
            // resets the view to the single prompt line.
            diskdetailview.Items.Clear();
            diskdetailview.Items.Add("Choose Available Disk To Show Details.");


            // Clear must come before the re-add. diskdetailview is the same instance on every
            // call, and adding a WPF element that already belongs to a panel throws because an
            // element can have only one parent. Clear also removes the buttons from the previous
            // build.
            TabItem2G1.Children.Clear();
            TabItem2G1.Children.Add(diskdetailview);
            TabItem2G1.Children.Add(bt1);
            TabItem2G1.Children.Add(bt2);
            TabItem2G1.Children.Add(bt3);
            TabItem2G1.Children.Add(bt4);
            TabItem2G1.Children.Add(bt5);
            TabItem2G1.Children.Add(bt6);

            // Assigning the same grid again on later calls changes nothing; the first call is what
            // places the grid inside the tab.
            tabItem2.Content = TabItem2G1;

            // Runs after ExistedPD has been read and the buttons built. The folder is spelled
            // Batch here and batch elsewhere, which refer to the same folder on a case-insensitive
            // file system.
            string batCommand2 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
            Process proc2 = new Process();
            proc2.StartInfo.FileName = "cmd.exe";
            proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc2.StartInfo.Arguments = batCommand2;
            proc2.Start();
            proc2.WaitForExit();
        }

        //Add 16 Buttons at Tab #2
        private void Add16BtnTab()
        {
            // Same flow as Add6BtnTab for the sixteen-drive layout. Only the button grid, the
            // ExistedPD lines it accepts and the list's top margin differ. The script is extracted
            // again for the same reason.
            ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);


            // Must finish before ExistedPD is read further down; WaitForExit blocks the UI thread
            // until then.
            string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exphd";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            // Add Button
            Button bt1 = new Button();
            // Four columns at x 6, 89, 172 and 255 (83 apart: 75 wide plus an 8-pixel gap) and
            // four rows at y 6, 35, 64 and 93. Buttons fill each row left to right, so Disk5
            // starts the second row and Disk13 the fourth.
            bt1.Height = 23;
            bt1.Width = 75;
            bt1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt1.Content = "Disk1";
            bt1.IsEnabled = false;
            bt1.Margin = new System.Windows.Thickness(6, 6, 0, 0);
            bt1.Click += new System.Windows.RoutedEventHandler(buttondisk01_click);
            Button bt2 = new Button();
            bt2.Height = 23;
            bt2.Width = 75;
            bt2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt2.Content = "Disk2";
            bt2.IsEnabled = false;
            bt2.Margin = new System.Windows.Thickness(89, 6, 0, 0);
            bt2.Click += new System.Windows.RoutedEventHandler(buttondisk02_click);
            Button bt3 = new Button();
            bt3.Height = 23;
            bt3.Width = 75;
            bt3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt3.Content = "Disk3";
            bt3.IsEnabled = false;
            bt3.Margin = new System.Windows.Thickness(172, 6, 0, 0);
            bt3.Click += new System.Windows.RoutedEventHandler(buttondisk03_click);
            Button bt4 = new Button();
            bt4.Height = 23;
            bt4.Width = 75;
            bt4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt4.Content = "Disk4";
            bt4.IsEnabled = false;
            bt4.Margin = new System.Windows.Thickness(255, 6, 0, 0);
            bt4.Click += new System.Windows.RoutedEventHandler(buttondisk04_click);
            Button bt5 = new Button();
            bt5.Height = 23;
            bt5.Width = 75;
            bt5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt5.Content = "Disk5";
            bt5.IsEnabled = false;
            bt5.Margin = new System.Windows.Thickness(6, 35, 0, 0);
            // Disk5 goes to the start of the second row here, whereas in the six-drive layout it
            // starts the third.
            bt5.Click += new System.Windows.RoutedEventHandler(buttondisk05_click);
            Button bt6 = new Button();
            bt6.Height = 23;
            bt6.Width = 75;
            bt6.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt6.Content = "Disk6";
            bt6.IsEnabled = false;
            bt6.Margin = new System.Windows.Thickness(89, 35, 0, 0);
            bt6.Click += new System.Windows.RoutedEventHandler(buttondisk06_click);
            Button bt7 = new Button();
            bt7.Height = 23;
            bt7.Width = 75;
            bt7.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt7.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt7.Content = "Disk7";
            bt7.IsEnabled = false;
            bt7.Margin = new System.Windows.Thickness(172, 35, 0, 0);
            bt7.Click += new System.Windows.RoutedEventHandler(buttondisk07_click);
            Button bt8 = new Button();
            bt8.Height = 23;
            bt8.Width = 75;
            bt8.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt8.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt8.Content = "Disk8";
            bt8.IsEnabled = false;
            bt8.Margin = new System.Windows.Thickness(255, 35, 0, 0);
            bt8.Click += new System.Windows.RoutedEventHandler(buttondisk08_click);
            Button bt9 = new Button();
            bt9.Height = 23;
            bt9.Width = 75;
            bt9.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt9.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt9.Content = "Disk9";
            bt9.IsEnabled = false;
            bt9.Margin = new System.Windows.Thickness(6, 64, 0, 0);
            // Disk9 opens the third row at y 64, one pixel higher than the six-drive layout's
            // third row at 65.
            bt9.Click += new System.Windows.RoutedEventHandler(buttondisk09_click);
            Button bt10 = new Button();
            bt10.Height = 23;
            bt10.Width = 75;
            bt10.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt10.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt10.Content = "Disk10";
            bt10.IsEnabled = false;
            bt10.Margin = new System.Windows.Thickness(89, 64, 0, 0);
            bt10.Click += new System.Windows.RoutedEventHandler(buttondisk10_click);
            Button bt11 = new Button();
            bt11.Height = 23;
            bt11.Width = 75;
            bt11.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt11.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt11.Content = "Disk11";
            bt11.IsEnabled = false;
            bt11.Margin = new System.Windows.Thickness(172, 64, 0, 0);
            bt11.Click += new System.Windows.RoutedEventHandler(buttondisk11_click);
            Button bt12 = new Button();
            bt12.Height = 23;
            bt12.Width = 75;
            bt12.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt12.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt12.Content = "Disk12";
            bt12.IsEnabled = false;
            bt12.Margin = new System.Windows.Thickness(255, 64, 0, 0);
            bt12.Click += new System.Windows.RoutedEventHandler(buttondisk12_click);
            Button bt13 = new Button();
            bt13.Height = 23;
            bt13.Width = 75;
            bt13.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt13.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt13.Content = "Disk13";
            bt13.IsEnabled = false;
            bt13.Margin = new System.Windows.Thickness(6, 93, 0, 0);
            bt13.Click += new System.Windows.RoutedEventHandler(buttondisk13_click);
            Button bt14 = new Button();
            bt14.Height = 23;
            bt14.Width = 75;
            bt14.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt14.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt14.Content = "Disk14";
            bt14.IsEnabled = false;
            bt14.Margin = new System.Windows.Thickness(89, 93, 0, 0);
            bt14.Click += new System.Windows.RoutedEventHandler(buttondisk14_click);
            Button bt15 = new Button();
            bt15.Height = 23;
            bt15.Width = 75;
            bt15.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt15.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt15.Content = "Disk15";
            bt15.IsEnabled = false;
            bt15.Margin = new System.Windows.Thickness(172, 93, 0, 0);
            bt15.Click += new System.Windows.RoutedEventHandler(buttondisk15_click);
            Button bt16 = new Button();
            bt16.Height = 23;
            bt16.Width = 75;
            bt16.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            bt16.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bt16.Content = "Disk16";
            bt16.IsEnabled = false;
            bt16.Margin = new System.Windows.Thickness(255, 93, 0, 0);
            bt16.Click += new System.Windows.RoutedEventHandler(buttondisk16_click);


            // Check exist disk item
            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\ExistedPD");
            foreach (string x in strAry)
            {
                if (x == "1,") bt1.IsEnabled = true;
                else if (x == "2,") bt2.IsEnabled = true;
                else if (x == "3,") bt3.IsEnabled = true;
                else if (x == "4,") bt4.IsEnabled = true;
                else if (x == "5,") bt5.IsEnabled = true;
                else if (x == "6,") bt6.IsEnabled = true;
                else if (x == "7,") bt7.IsEnabled = true;
                else if (x == "8,") bt8.IsEnabled = true;
                else if (x == "9,") bt9.IsEnabled = true;
                else if (x == "10,") bt10.IsEnabled = true;
                else if (x == "11,") bt11.IsEnabled = true;
                else if (x == "12,") bt12.IsEnabled = true;
                else if (x == "13,") bt13.IsEnabled = true;
                else if (x == "14,") bt14.IsEnabled = true;
                else if (x == "15,") bt15.IsEnabled = true;
                else if (x == "16,") bt16.IsEnabled = true;
            }

            diskdetailview.Height = 300;
            diskdetailview.Width = 400;
            diskdetailview.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            diskdetailview.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            // Top margin 135 puts the list under the fourth row, which ends at 93 plus 23, that is
            // 116.
            diskdetailview.Margin = new System.Windows.Thickness(6, 135, 0, 0);
            diskdetailview.Items.Clear();
            diskdetailview.Items.Add("Choose Available Disk To Show Details.");


            // Clearing first also detaches the buttons of a six-drive build, so the tab never
            // shows both layouts at once when the subsystem check changes between selections.
            TabItem2G1.Children.Clear();
            TabItem2G1.Children.Add(diskdetailview);
            TabItem2G1.Children.Add(bt1);
            TabItem2G1.Children.Add(bt2);
            TabItem2G1.Children.Add(bt3);
            TabItem2G1.Children.Add(bt4);
            TabItem2G1.Children.Add(bt5);
            TabItem2G1.Children.Add(bt6);
            TabItem2G1.Children.Add(bt7);
            TabItem2G1.Children.Add(bt8);
            TabItem2G1.Children.Add(bt9);
            TabItem2G1.Children.Add(bt10);
            TabItem2G1.Children.Add(bt11);
            TabItem2G1.Children.Add(bt12);
            TabItem2G1.Children.Add(bt13);
            TabItem2G1.Children.Add(bt14);
            TabItem2G1.Children.Add(bt15);
            TabItem2G1.Children.Add(bt16);

            // Same grid instance as in Add6BtnTab, so either builder can replace the other's
            // content.
            tabItem2.Content = TabItem2G1;

            // Same closing script step as the six-drive builder, run after the tab content is in
            // place.
            string batCommand2 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
            Process proc2 = new Process();
            proc2.StartInfo.FileName = "cmd.exe";
            proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc2.StartInfo.Arguments = batCommand2;
            proc2.Start();
            proc2.WaitForExit();
        }
        
        /// <summary>
        /// Decides at startup whether the window may be used, and fills comboBox1. A hidden cmd.exe
        /// pipes the service list through find, which exits 0 only when a line contains the service
        /// name. cmd /c returns the pipeline's final exit code, so any other code shows a message
        /// and closes the window. After that, the drive count read from TotalPDCnt decides which
        /// RAID levels are offered and which one is preselected.
        /// </summary>
        public MainWindow()
        {
            
            string batCommand = @"/c sc query | find ""i2service""";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();





            // The exit code is compared as text; 0 becomes "0", so this equals ExitCode != 0.
            // Close and return happen before InitializeComponent, so on this path none of the
            // controls from the markup exist yet.
            if (proc.ExitCode.ToString() != "0")
            {
                System.Windows.MessageBox.Show("It not compatible,Window close");
                Close();
                return;
            }


            // Must come before any use of comboBox1, tabItem2 or progressBar1, which this call
            // creates from the markup.
            InitializeComponent();
            
            // Gives diskdetailview its parent grid at startup. The tab builders clear the grid
            // before adding it again, so this first add does not clash with them.
            TabItem2G1.Children.Add(diskdetailview);

            // CreateDirectory also creates missing parent folders. ExtractResource below needs the
            // folder to exist, because StreamWriter does not create folders.
            if (!Directory.Exists(gBat_path)) Directory.CreateDirectory(gBat_path);

            ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);


            // The ttpd step must leave TotalPDCnt in the folder; only its first line is read.
            string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat ttpd";
            Process proc1 = new Process();
            proc1.StartInfo.FileName = "cmd.exe";
            proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc1.StartInfo.Arguments = batCommand1;
            proc1.Start();
            proc1.WaitForExit();

            // A missing TotalPDCnt makes the StreamReader constructor throw FileNotFoundException,
            // and no handler catches it here.
            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\TotalPDCnt");
            // ReadLine returns null for an empty file. Null matches none of the cases below, so it
            // ends in the closing branch.
            String PDNums = sr.ReadLine();
            Debug.Print(PDNums);
            sr.Close();
            

            // Counts are matched as text with exactly one trailing space. For example, a first
            // line of 4 followed by a space matches, while a bare 4, a leading space or a tab
            // falls through to the closing branch.
            if (PDNums == "1 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_0");
                // SelectedIndex points into the list just added. With one drive, the only entry
                // RAID_0 is preselected.
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "2 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_0");
                comboBox1.Items.Add("RAID_1");
                // Index 1 of NO_RAID, RAID_0 and RAID_1 preselects RAID_0 for two drives.
                comboBox1.SelectedIndex = 1;
            }
            else if (PDNums == "3 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5");
                // Index 1 of NO_RAID and RAID_5 preselects RAID_5 for three drives.
                comboBox1.SelectedIndex = 1;
            }
            else if (PDNums == "4 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // With four drives the list has five entries, and index 3 lands on RAID_5.
                comboBox1.SelectedIndex = 3;
            }
            else if (PDNums == "5 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // Odd counts leave out RAID_1+0, so this list has four entries and index 2 again
                // lands on RAID_5.
                comboBox1.SelectedIndex = 2;
            }
            else if (PDNums == "6 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // Six drives use the same five entries as four, and index 3 keeps RAID_5
                // preselected.
                comboBox1.SelectedIndex = 3;
            }
            else if (PDNums == "7 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // From seven drives upward, index 0 preselects RAID_5+HotSpare. Odd counts from 7
                // to 15 give four entries and even counts from 8 to 16 give five, the extra one
                // being RAID_1+0.
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "8 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // Same five-entry even-count list as four and six drives, but preselecting
                // RAID_5+HotSpare instead of RAID_5.
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "9 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                comboBox1.SelectedIndex = 0;

            }
            else if (PDNums == "10 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // Ten drives follow the even-count pattern above.
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "11 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "12 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // Twelve drives follow the even-count pattern, with index 0.
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "13 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "14 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // Fourteen drives follow the even-count pattern, with index 0.
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "15 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                comboBox1.SelectedIndex = 0;
            }
            else if (PDNums == "16 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("RAID_6");
                // Sixteen is the highest count matched. It also matches the sixteen-button layout
                // of tab two.
                comboBox1.SelectedIndex = 0;
            }

            else
            {
                // Reached for a count outside 1 to 16, an empty file, or any other text. This
                // Close runs after InitializeComponent, unlike the one after the service check.
                System.Windows.MessageBox.Show("Do not have any PD,Window close");
                Close();
                return;
            }




            // The script is removed once the count has been read. Every later use extracts it
            // again first, so it is on disk only while it is in use.
            File.Delete(gGetRaidPhydrvInfo_path);
 
        }

        /// <summary>
        /// Sends the click to the builder for the selected entry. SelectedItem is typed object, so
        /// == compares references. It matches because the items were added from the same string
        /// literals, which the runtime interns, so an entry built at run time would match none of
        /// these. The tests are separate ifs, but an item equals at most one literal, and a null
        /// selection runs nothing.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (comboBox1.SelectedItem == "RAID_0") { Debug.Print("Kick Ass 0"); CreateRaid0(); }
            if (comboBox1.SelectedItem == "RAID_1") { Debug.Print("Kick Ass 1"); CreateRaid1(); }
            if (comboBox1.SelectedItem == "RAID_5") { Debug.Print("Kick Ass 5"); CreateRaid5(); }
            if (comboBox1.SelectedItem == "RAID_6") { Debug.Print("Kick Ass 6"); CreateRaid6(); }
            if (comboBox1.SelectedItem == "NO_RAID") { Debug.Print("Kick Ass NO"); CreateRaidNoRaid(); }
            if (comboBox1.SelectedItem == "RAID_1+0") { Debug.Print("Kick Ass 5"); CreateRaid10(); }
            if (comboBox1.SelectedItem == "RAID_5+HotSpare") { Debug.Print("Kick Ass 6"); CreateRaid5Spare(); }
           


        }


        #region [Create RAID0 Creator]
        /// <summary>
        /// Builds one RAID 0 array from every unconfigured drive, then repartitions and formats
        /// each disk the disk-id script reports. Each external step is awaited before the next
        /// because it reads the files the previous step wrote. CreateRaid1 and CreateRaid6 follow
        /// this exact order; CreateRaid5 and CreateRaid10 differ only in the flag and some progress
        /// or prompt details.
        /// </summary>
        private void CreateRaid0()
        {
            // Answering No skips the build but still extracts the script, runs its clstmp step and
            // deletes the three extracted files. A cancel therefore ends with the folder in the
            // same state as a finished run.
            if (System.Windows.Forms.MessageBox.Show("This Action Will Format All Disks", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);

                string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                Process proc1 = new Process();
                proc1.StartInfo.FileName = "cmd.exe";
                proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc1.StartInfo.Arguments = batCommand1;
                proc1.Start();
                proc1.WaitForExit();
                // Each delete is guarded because GetDiskID.bat and test1.txt are extracted only on
                // the confirmed branch, so they may be absent here.
                if (File.Exists(gGetDiskID_Path)) File.Delete(gGetDiskID_Path);
                if (File.Exists(gGetRaidPhydrvInfo_path)) File.Delete(gGetRaidPhydrvInfo_path);
                if (File.Exists(gtest1_path)) File.Delete(gtest1_path);
            }
            else
            {
                // Window1 is shown modally. The build runs only when its textBox1 reads exactly
                // Confirm after the dialog closes, compared case-sensitively. Any other text,
                // including confirm or Confirm with a trailing space, returns without running
                // anything or cleaning up.
                Window1 cmWindow = new Window1();
                cmWindow.ShowDialog();

                if (cmWindow.textBox1.Text == "Confirm")
                {
                    // All three resources are written before the first step, because the existence
                    // checks and the script calls below look for them on disk.
                    ExtractResource("WpfApplication2.EmbedRes.GetDiskID.bat", gGetDiskID_Path);
                    ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);
                    ExtractResource("WpfApplication2.EmbedRes.test1.txt", gtest1_path);


                    Debug.Print("RAID_0 selected");

                    // These progress values are fixed milestones, not measured work: 5 before the
                    // spare step, 10 to 20 around the array step, 25 to 35 around the
                    // unconfigured-drive read, 40 to 55 around build and initialization, then 80
                    // to 100.
                    UpdateProgress(5);


                    //===============================================
                    //This part is to delete exist spare
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        // A missing script shows a message and closes the window. The extracted
                        // files that do exist stay in the folder.
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // exspd is run so that SpareDrvId appears only when a spare exists. The
                    // presence of that file, not the exit code, decides whether the user is asked.
                    string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exspd";                            //Delete exist spare
                    Process proc = new Process();
                    proc.StartInfo.FileName = "cmd.exe";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Arguments = batCommand;
                    proc.Start();
                    proc.WaitForExit();

                    // Detect exist spare PD
                    if (File.Exists(@"C:\\PromiseApp\\batch\\SpareDrvId"))
                    {
                        // Only the first line of SpareDrvId is used, so a single spare id is
                        // passed per run. Declining resets the bar to 0 and returns, leaving the
                        // extracted files in place.
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Spare, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\SpareDrvId");
                            String spareId = sr_2.ReadLine();
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a del -i ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // CleanArg strips cmd operators from the id before it is appended
                            // after -i. A null first line appends nothing.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(spareId);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            // The reader stays open while the delete command runs and is closed
                            // only after it returns.
                            sr_2.Close();
                        }
                        else
                        {
                            UpdateProgress(0);
                            return;
                        }
                    }
                    // Reached either with no spare file or after the spare delete; a declined
                    // prompt never gets here.
                    UpdateProgress(10);
                    //===============================================
                    //Here we collect all exist Array, and delete them
                    //===============================================
                    UpdateProgress(15);

                    // This check is repeated before each script step. If it fails part way, the
                    // window closes and the steps already run are not undone.
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // exarr is run so that OKArrayInfo appears when arrays exist; as with the
                    // spare, only the file's presence triggers the prompt.
                    string batCommand1 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exarr";                            //Delete exist array
                    Process proc1 = new Process();
                    proc1.StartInfo.FileName = "cmd.exe";
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc1.StartInfo.Arguments = batCommand1;
                    proc1.Start();
                    proc1.WaitForExit();

                    // Detect exist array
                    if (File.Exists(@"C:\\PromiseApp\\batch\\OKArrayInfo"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Array, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\OKArrayInfo");
                            String ArrayId = String.Empty;
                            String IdResult = String.Empty;
                            while ((ArrayId = sr_2.ReadLine()) != null)
                            {
                                IdResult += ArrayId;

                            }
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a del -d ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // The joined list goes through CleanArg, which drops the seven cmd
                            // characters but keeps commas.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(IdResult);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Declining the array prompt resets the bar and stops, with any spare
                            // already removed by the previous step staying removed.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(20);
                    UpdateProgress(25);
                    //===============================================
                    //Search for unconfigured PD
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // uncpd runs after both deletions, so the unconfigured-drive list is taken
                    // once the spare and the arrays are gone.
                    String batCommand2 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat uncpd";
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "cmd.exe";
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.StartInfo.Arguments = batCommand2;
                    proc2.Start();
                    proc2.WaitForExit();

                    String line = String.Empty;
                    String PDcontext = String.Empty;
                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo");
                            // Lines are joined with no separator, exactly like the array ids, to
                            // form the drive list passed to -p.
                            while ((line = sr.ReadLine()) != null)
                            {
                                PDcontext += line;
                            }
                            // The joined list goes only to the debug output here; it is printed
                            // again after partitioning.
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            // Without UnconfiguredPDInfo there is nothing to build from, so the
                            // window closes at this point, after the deletions.
                            System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        // Any exception while reading shows a generic message and closes the
                        // window; the exception itself is not examined.
                        System.Windows.MessageBox.Show("unconfigure exception"); this.Close();
                        return;
                    }
                    UpdateProgress(30);
                    UpdateProgress(35);
                    //===============================================
                    //Build RAID0 from Unconfigured PD
                    //===============================================

                    string batCommand3_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a add -p ";
                    // The escapes leave a backslash immediately before each double quote around
                    // raid=0, so that is the exact text cmd receives after -l.
                    string batCommand3_2 = " -l \\\"raid=0\\\"";
                    Process proc3 = new Process();
                    proc3.StartInfo.FileName = "cmd.exe";
                    proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Only the drive list goes through CleanArg; the fixed prefix and the quoted
                    // suffix are passed as written. An empty list still runs the command with
                    // nothing after -p.
                    proc3.StartInfo.Arguments = batCommand3_1 + CleanArg(PDcontext) + batCommand3_2;
                    proc3.Start();
                    proc3.WaitForExit();

                    UpdateProgress(40);
                    UpdateProgress(45);
                    //===============================================
                    //Init the array
                    //===============================================
                    string batCommand4 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C init -a start -l0 -q 1024";
                    // Starts initialization of logical drive 0, fixed by -l0, which relies on the
                    // build just above being the only array left after the deletions. The -q 1024
                    // value is passed through unchanged.
                    Process proc4 = new Process();
                    proc4.StartInfo.FileName = "cmd.exe";
                    proc4.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc4.StartInfo.Arguments = batCommand4;
                    proc4.Start();
                    proc4.WaitForExit();

                    UpdateProgress(50);
                    UpdateProgress(55);

                    //===============================================
                    //new RAID0 only one Arry, so we Get bga to find "NumberOfInit: 0"
                    //===============================================
                    string batCommand5 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C bga | find ""NumberOfInit: 0""";
                    // find exits 0 only when the bga listing contains NumberOfInit: 0, so the loop
                    // below waits on that text rather than on the init command's own exit.
                    Process proc5 = new Process();
                    proc5.StartInfo.FileName = "cmd.exe";
                    proc5.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc5.StartInfo.Arguments = batCommand5;
                    // Runs on the UI thread. Each pass restarts the same process, waits for it,
                    // and leaves the loop only when find exits 0. There is no delay between passes
                    // and no UpdateProgress call, so the bar stays at 55 throughout.
                    while (true)
                    {
                        // Start may be called again on a Process instance whose previous run has
                        // exited; StartInfo is reused unchanged on every pass.
                        proc5.Start();
                        proc5.WaitForExit();
                        if (proc5.ExitCode.ToString() == "0")
                        {
                            break;
                        }
                    }
                    UpdateProgress(80);
                    UpdateProgress(85);
                    //===============================================
                    //Since RAID create, user can create partition with diskpart
                    //===============================================

                    //get the disk id with PD ID
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetDiskID.bat")))
                    {
                        // Without GetDiskID.bat the array stays built and initialized but no disk
                        // is partitioned, and the window closes.
                        System.Windows.MessageBox.Show("(Error) Can't find GetDiskID.bat");
                        this.Close();
                        return;
                    }
                    // GetDiskID.bat is expected to write PromiseDiskId with one Windows disk
                    // number per line; each line below is passed straight to select disk.
                    String batCommandx = @"/c C:\PromiseApp\Batch\GetDiskID.bat";
                    Process procx = new Process();
                    procx.StartInfo.FileName = "cmd.exe";
                    procx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procx.StartInfo.Arguments = batCommandx;
                    procx.Start();
                    procx.WaitForExit();
                    //end

                    line = String.Empty;

                    try
                    {
                        // A missing id file means no disk to partition, and the message and close
                        // in the else branch follow.
                        if (File.Exists(@"C:\\PromiseApp\\Batch\\PromiseDiskId"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\PromiseDiskId");
                            line = String.Empty;
                            // diskNum numbers volumes in file order starting at 1. The second disk
                            // listed gets a label ending in 2, whatever its Windows disk number
                            // is.
                            int diskNum = 1;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // The diskpart script is rewritten for each disk, because the
                                // StreamWriter truncates it, and is closed before diskpart reads
                                // it. Sharing one file this way means disks are handled strictly
                                // one after another.
                                StreamWriter sw1 = new StreamWriter(@"C:\\PromiseApp\\Batch\\DSscript");
                                // The line is used exactly as read, so a blank line writes select
                                // disk with no number.
                                sw1.WriteLine("select disk " + line);
                                // clean removes the selected disk's partition table. convert gpt
                                // and create par pri then make one primary partition over the
                                // whole disk, the quick NTFS format applies the numbered label,
                                // and assign gives the volume the next free drive letter.
                                sw1.WriteLine("clean");
                                sw1.WriteLine("convert gpt");
                                sw1.WriteLine("create par pri");
                                // This WriteLine overload formats the string, so {0} receives
                                // diskNum before the post-increment takes effect: 1 for the first
                                // disk, 2 for the second.
                                sw1.WriteLine("format quick fs=ntfs label=Prom_data{0}", diskNum++);
                                sw1.WriteLine("assign");
                                sw1.Close();

                                // The exit code of diskpart is not read, so the loop goes on to
                                // the next disk whatever the result for this one.
                                string batCommand9 = @"/c diskpart /s C:\PromiseApp\Batch\DSscript";
                                Process proc9 = new Process();
                                proc9.StartInfo.FileName = "cmd.exe";
                                proc9.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                proc9.StartInfo.Arguments = batCommand9;
                                proc9.Start();
                                proc9.WaitForExit();
                            }
                            // Prints the drive list read earlier; it does not reflect which disks
                            // were formatted.
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) PD lost");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        // Covers both the file read and every diskpart launch. Any exception
                        // closes the window part way through the disk list, leaving later disks
                        // untouched.
                        System.Windows.MessageBox.Show("diskpart exception"); this.Close();
                        return;
                    }


                    // The bar reaches 100 and Complete is shown before the final script step and
                    // deletes, which run only after the message box is dismissed.
                    UpdateProgress(100);
                    System.Windows.MessageBox.Show("Complete");


                    // If the script is gone by now the window closes, and the other extracted
                    // files are left in the folder.
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }

                    string batCommand8 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                    Process proc8 = new Process();
                    proc8.StartInfo.FileName = "cmd.exe";
                    proc8.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc8.StartInfo.Arguments = batCommand8;
                    proc8.Start();
                    proc8.WaitForExit();
                    // These deletes are not guarded, because all three files were extracted at the
                    // start of this branch and the check above confirmed the script.
                    File.Delete(gGetDiskID_Path);
                    File.Delete(gGetRaidPhydrvInfo_path);
                    File.Delete(gtest1_path);
                    // Resets the bar so the next run starts from empty.
                    UpdateProgress(0);

                }

            }
        }
        #endregion

        #region [Create RAID1 Creator]
        /// <summary>
        /// Same sequence as CreateRaid0, building with raid=1, with identical progress milestones
        /// and prompts. Only the final clean-up differs: here it runs the closing script step
        /// without first checking that the script still exists.
        /// </summary>
        private void CreateRaid1()
        {
            if (System.Windows.Forms.MessageBox.Show("This Action Will Format All Disks", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                // The cancel branch matches CreateRaid0's: extract, run clstmp, and delete
                // whichever of the three files exist.
                ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);

                string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                Process proc1 = new Process();
                proc1.StartInfo.FileName = "cmd.exe";
                proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc1.StartInfo.Arguments = batCommand1;
                proc1.Start();
                proc1.WaitForExit();
                if (File.Exists(gGetDiskID_Path)) File.Delete(gGetDiskID_Path);
                if (File.Exists(gGetRaidPhydrvInfo_path)) File.Delete(gGetRaidPhydrvInfo_path);
                if (File.Exists(gtest1_path)) File.Delete(gtest1_path);
            }
            else
            {
                Window1 cmWindow = new Window1();
                cmWindow.ShowDialog();

                // Same exact, case-sensitive Confirm check as in CreateRaid0. Any other text
                // leaves without building or cleaning up.
                if (cmWindow.textBox1.Text == "Confirm")
                {
                    ExtractResource("WpfApplication2.EmbedRes.GetDiskID.bat", gGetDiskID_Path);
                    ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);
                    ExtractResource("WpfApplication2.EmbedRes.test1.txt", gtest1_path);


                    Debug.Print("RAID_1 selected");

                    UpdateProgress(5);


                    //===============================================
                    //This part is to delete exist spare
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // Same exspd step as in CreateRaid0; the appearance of SpareDrvId decides
                    // whether to ask before deleting.
                    string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exspd";                            //Delete exist spare
                    Process proc = new Process();
                    proc.StartInfo.FileName = "cmd.exe";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Arguments = batCommand;
                    proc.Start();
                    proc.WaitForExit();

                    // Detect exist spare PD
                    if (File.Exists(@"C:\\PromiseApp\\batch\\SpareDrvId"))
                    {
                        // Declining resets the bar to 0 and returns, leaving the extracted files
                        // in the folder.
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Spare, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\SpareDrvId");
                            String spareId = sr_2.ReadLine();
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a del -i ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // The first line of SpareDrvId, with cmd metacharacters removed, is
                            // the only spare id passed.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(spareId);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(10);
                    //===============================================
                    //Here we collect all exist Array, and delete them
                    //===============================================
                    UpdateProgress(15);

                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand1 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exarr";                            //Delete exist array
                    Process proc1 = new Process();
                    proc1.StartInfo.FileName = "cmd.exe";
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc1.StartInfo.Arguments = batCommand1;
                    proc1.Start();
                    proc1.WaitForExit();

                    // Detect exist array
                    if (File.Exists(@"C:\\PromiseApp\\batch\\OKArrayInfo"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Array, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\OKArrayInfo");
                            String ArrayId = String.Empty;
                            String IdResult = String.Empty;
                            // Joined with no separator, so the file must already hold the id list
                            // in the tool's syntax, as in CreateRaid0.
                            while ((ArrayId = sr_2.ReadLine()) != null)
                            {
                                IdResult += ArrayId;

                            }
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a del -d ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(IdResult);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Resets the bar before stopping; any spare already deleted stays
                            // deleted.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(20);
                    UpdateProgress(25);
                    //===============================================
                    //Search for unconfigured PD
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    String batCommand2 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat uncpd";
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "cmd.exe";
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.StartInfo.Arguments = batCommand2;
                    proc2.Start();
                    proc2.WaitForExit();

                    String line = String.Empty;
                    String PDcontext = String.Empty;
                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo");
                            while ((line = sr.ReadLine()) != null)
                            {
                                // Builds the -p list by plain concatenation, so the
                                // unconfigured-drive file must hold the list already formatted.
                                PDcontext += line;
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("unconfigure exception"); this.Close();
                        return;
                    }
                    UpdateProgress(30);
                    UpdateProgress(35);
                    //===============================================
                    //Build RAID1 from Unconfigured PD
                    //===============================================

                    string batCommand3_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a add -p ";
                    // Level flag 1, with the same backslash-escaped quotes as the other levels.
                    // Every unconfigured drive is passed, not a chosen pair.
                    string batCommand3_2 = " -l \\\"raid=1\\\"";
                    Process proc3 = new Process();
                    proc3.StartInfo.FileName = "cmd.exe";
                    proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc3.StartInfo.Arguments = batCommand3_1 + CleanArg(PDcontext) + batCommand3_2;
                    proc3.Start();
                    proc3.WaitForExit();

                    UpdateProgress(40);
                    UpdateProgress(45);
                    //===============================================
                    //Init the array
                    //===============================================
                    string batCommand4 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C init -a start -l0 -q 1024";
                    // Initialization again targets logical drive 0, the single array this run is
                    // expected to leave.
                    Process proc4 = new Process();
                    proc4.StartInfo.FileName = "cmd.exe";
                    proc4.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc4.StartInfo.Arguments = batCommand4;
                    proc4.Start();
                    proc4.WaitForExit();

                    UpdateProgress(50);
                    UpdateProgress(55);

                    //===============================================
                    //new RAID1 only one Arry, so we Get bga to find "NumberOfInit: 0"
                    //===============================================
                    string batCommand5 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C bga | find ""NumberOfInit: 0""";
                    Process proc5 = new Process();
                    proc5.StartInfo.FileName = "cmd.exe";
                    proc5.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc5.StartInfo.Arguments = batCommand5;
                    // Same polling loop as CreateRaid0: it restarts the find pipeline on the UI
                    // thread until the text appears, and progress stays at 55 meanwhile.
                    while (true)
                    {
                        proc5.Start();
                        proc5.WaitForExit();
                        if (proc5.ExitCode.ToString() == "0")
                        {
                            break;
                        }
                    }
                    UpdateProgress(80);
                    UpdateProgress(85);
                    //===============================================
                    //Since RAID create, user can create partition with diskpart
                    //===============================================

                    //get the disk id with PD ID
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetDiskID.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetDiskID.bat");
                        this.Close();
                        return;
                    }
                    String batCommandx = @"/c C:\PromiseApp\Batch\GetDiskID.bat";
                    Process procx = new Process();
                    procx.StartInfo.FileName = "cmd.exe";
                    procx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procx.StartInfo.Arguments = batCommandx;
                    procx.Start();
                    procx.WaitForExit();
                    //end

                    line = String.Empty;

                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\Batch\\PromiseDiskId"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\PromiseDiskId");
                            line = String.Empty;
                            // Volume labels are numbered from 1 in the order of the disk-id file.
                            int diskNum = 1;
                            while ((line = sr.ReadLine()) != null)
                            {
                                StreamWriter sw1 = new StreamWriter(@"C:\\PromiseApp\\Batch\\DSscript");
                                sw1.WriteLine("select disk " + line);
                                sw1.WriteLine("clean");
                                sw1.WriteLine("convert gpt");
                                sw1.WriteLine("create par pri");
                                // diskNum is formatted into the label and only then incremented.
                                sw1.WriteLine("format quick fs=ntfs label=Prom_data{0}", diskNum++);
                                sw1.WriteLine("assign");
                                sw1.Close();

                                string batCommand9 = @"/c diskpart /s C:\PromiseApp\Batch\DSscript";
                                Process proc9 = new Process();
                                proc9.StartInfo.FileName = "cmd.exe";
                                proc9.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                proc9.StartInfo.Arguments = batCommand9;
                                proc9.Start();
                                proc9.WaitForExit();
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) PD lost");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("diskpart exception"); this.Close();
                        return;
                    }


                    UpdateProgress(100);
                    // Complete is shown first; the clean-up below runs after the message box
                    // closes.
                    System.Windows.MessageBox.Show("Complete");

                    // If the script is missing at this point, cmd still starts and fails, and the
                    // three File.Delete calls follow; File.Delete on a missing file in an existing
                    // folder does not throw.
                    string batCommand8 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                    Process proc8 = new Process();
                    proc8.StartInfo.FileName = "cmd.exe";
                    proc8.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc8.StartInfo.Arguments = batCommand8;
                    proc8.Start();
                    proc8.WaitForExit();
                    File.Delete(gGetDiskID_Path);
                    File.Delete(gGetRaidPhydrvInfo_path);
                    File.Delete(gtest1_path);
                    UpdateProgress(0);
                }
            }
        }
        #endregion
        
        #region [Create RAID5 Creator]
        /// <summary>
        /// Same sequence as CreateRaid0, building with raid=5. Most progress milestones are shifted
        /// up by 5: the spare step runs at 10, the array step at 20, the build at 40 to 50, the
        /// wait at 60, and partitioning starts at 85 and 90.
        /// </summary>
        private void CreateRaid5()
        {
            if (System.Windows.Forms.MessageBox.Show("This Action Will Format All Disks", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);

                string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                Process proc1 = new Process();
                proc1.StartInfo.FileName = "cmd.exe";
                proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc1.StartInfo.Arguments = batCommand1;
                proc1.Start();
                proc1.WaitForExit();
                if (File.Exists(gGetDiskID_Path)) File.Delete(gGetDiskID_Path);
                if (File.Exists(gGetRaidPhydrvInfo_path)) File.Delete(gGetRaidPhydrvInfo_path);
                if (File.Exists(gtest1_path)) File.Delete(gtest1_path);
            }
            else
            {
                Window1 cmWindow = new Window1();
                cmWindow.ShowDialog();

                if (cmWindow.textBox1.Text == "Confirm")
                {
                    ExtractResource("WpfApplication2.EmbedRes.GetDiskID.bat", gGetDiskID_Path);
                    ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);
                    ExtractResource("WpfApplication2.EmbedRes.test1.txt", gtest1_path);


                    Debug.Print("RAID_5 selected");

                    // Both 5 and 10 are shown before the spare script runs, so the bar already
                    // reads 10 while it works.
                    UpdateProgress(5);
                    //===============================================
                    //This part is to delete exist spare
                    //===============================================
                    UpdateProgress(10);
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // exspd is run so that SpareDrvId appears when a spare exists; the file, not
                    // the exit code, drives the prompt.
                    string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exspd";                            //Delete exist spare
                    Process proc = new Process();
                    proc.StartInfo.FileName = "cmd.exe";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Arguments = batCommand;
                    proc.Start();
                    proc.WaitForExit();

                    // Detect exist spare PD
                    if (File.Exists(@"C:\\PromiseApp\\batch\\SpareDrvId"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Spare, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\SpareDrvId");
                            String spareId = sr_2.ReadLine();
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a del -i ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // Appends the cleaned first spare id after -i, as in the other
                            // builders.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(spareId);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Declining resets the bar and returns, leaving the extracted files in
                            // the folder.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(15);
                    
                    //===============================================
                    //Here we collect all exist Array, and delete them
                    //===============================================
                    UpdateProgress(20);
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand1 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exarr";                            //Delete exist array
                    Process proc1 = new Process();
                    proc1.StartInfo.FileName = "cmd.exe";
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc1.StartInfo.Arguments = batCommand1;
                    proc1.Start();
                    proc1.WaitForExit();

                    // Detect exist array
                    if (File.Exists(@"C:\\PromiseApp\\batch\\OKArrayInfo"))
                    {
                        // Asked only when OKArrayInfo exists after the exarr step.
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Array, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\OKArrayInfo");
                            String ArrayId = String.Empty;
                            String IdResult = String.Empty;
                            while ((ArrayId = sr_2.ReadLine()) != null)
                            {
                                // Ids are joined without separators into one -d argument.
                                IdResult += ArrayId;

                            }
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a del -d ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(IdResult);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Declining stops here with the bar reset; any earlier spare deletion
                            // stands.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(25);
                    UpdateProgress(30);
                    //===============================================
                    //Search for unconfigured PD
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    String batCommand2 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat uncpd";
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "cmd.exe";
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.StartInfo.Arguments = batCommand2;
                    proc2.Start();
                    proc2.WaitForExit();

                    String line = String.Empty;
                    String PDcontext = String.Empty;
                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo");
                            while ((line = sr.ReadLine()) != null)
                            {
                                // The joined lines become the whole -p list for the RAID 5 build.
                                PDcontext += line;
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("unconfigure exception"); this.Close();
                        return;
                    }
                    UpdateProgress(35);
                    UpdateProgress(40);

                    //===============================================
                    //Build RAID5 from Unconfigured PD
                    //===============================================

                    string batCommand3_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a add -p ";
                    // Level flag 5, with the same escaped quotes as the other levels. How many
                    // drives the list holds is up to the unconfigured-drive file; the code does
                    // not check it.
                    string batCommand3_2 = " -l \\\"raid=5\\\"";
                    Process proc3 = new Process();
                    proc3.StartInfo.FileName = "cmd.exe";
                    proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Only the drive list is cleaned; the prefix and the quoted level suffix pass
                    // as written.
                    proc3.StartInfo.Arguments = batCommand3_1 + CleanArg(PDcontext) + batCommand3_2;
                    proc3.Start();
                    proc3.WaitForExit();

                    UpdateProgress(45);
                    UpdateProgress(50);

                    //===============================================
                    //Init the array
                    //===============================================
                    string batCommand4 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C init -a start -l0 -q 1024";
                    Process proc4 = new Process();
                    proc4.StartInfo.FileName = "cmd.exe";
                    proc4.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc4.StartInfo.Arguments = batCommand4;
                    // Initializes logical drive 0 after the build returns.
                    proc4.Start();
                    proc4.WaitForExit();

                    UpdateProgress(55);
                    UpdateProgress(60);

                    //===============================================
                    //new RAID5 only one Arry, so we Get bga to find "NumberOfInit: 0"
                    //===============================================
                    string batCommand5 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C bga | find ""NumberOfInit: 0""";
                    Process proc5 = new Process();
                    proc5.StartInfo.FileName = "cmd.exe";
                    proc5.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc5.StartInfo.Arguments = batCommand5;
                    // Waits on the UI thread until the bga listing contains NumberOfInit: 0, with
                    // the bar at 60.
                    while (true)
                    {
                        proc5.Start();
                        proc5.WaitForExit();
                        if (proc5.ExitCode.ToString() == "0")
                        {
                            break;
                        }
                    }
                    // 85 and 90 here, compared with 80 and 85 in CreateRaid0, keep the shifted
                    // milestones of this method.
                    UpdateProgress(85);
                    UpdateProgress(90);
                    //===============================================
                    //Since RAID create, user can create partition with diskpart
                    //===============================================

                    //get the disk id with PD ID
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetDiskID.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetDiskID.bat");
                        this.Close();
                        return;
                    }
                    String batCommandx = @"/c C:\PromiseApp\Batch\GetDiskID.bat";
                    Process procx = new Process();
                    procx.StartInfo.FileName = "cmd.exe";
                    procx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procx.StartInfo.Arguments = batCommandx;
                    procx.Start();
                    procx.WaitForExit();
                    //end

                    line = String.Empty;

                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\Batch\\PromiseDiskId"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\PromiseDiskId");
                            line = String.Empty;
                            // Labels are numbered from 1 per disk in file order.
                            int diskNum = 1;
                            while ((line = sr.ReadLine()) != null)
                            {
                                StreamWriter sw1 = new StreamWriter(@"C:\\PromiseApp\\Batch\\DSscript");
                                sw1.WriteLine("select disk " + line);
                                sw1.WriteLine("clean");
                                sw1.WriteLine("convert gpt");
                                sw1.WriteLine("create par pri");
                                // The format string puts diskNum into the label before
                                // incrementing it.
                                sw1.WriteLine("format quick fs=ntfs label=Prom_data{0}", diskNum++);
                                sw1.WriteLine("assign");
                                sw1.Close();

                                string batCommand9 = @"/c diskpart /s C:\PromiseApp\Batch\DSscript";
                                Process proc9 = new Process();
                                proc9.StartInfo.FileName = "cmd.exe";
                                proc9.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                proc9.StartInfo.Arguments = batCommand9;
                                proc9.Start();
                                proc9.WaitForExit();
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) PD lost");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        // Any exception in the disk loop shows one message and closes the window;
                        // disks already formatted stay formatted.
                        System.Windows.MessageBox.Show("diskpart exception"); this.Close();
                        return;
                    }


                    UpdateProgress(100);
                    System.Windows.MessageBox.Show("Complete");

                    // Checked again before the closing script step; a failure closes the window
                    // and leaves the extracted files.
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand8 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                    Process proc8 = new Process();
                    proc8.StartInfo.FileName = "cmd.exe";
                    proc8.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc8.StartInfo.Arguments = batCommand8;
                    proc8.Start();
                    proc8.WaitForExit();
                    File.Delete(gGetDiskID_Path);
                    File.Delete(gGetRaidPhydrvInfo_path);
                    File.Delete(gtest1_path);
                    // Resets the bar after the three deletes.
                    UpdateProgress(0);
                }
            }
        }
        #endregion

        #region [Create RAID6 Creator]
        /// <summary>
        /// Same sequence and progress milestones as CreateRaid0, building with raid=6. The level is
        /// offered only for drive counts of five or more, both at startup and in button2_Click.
        /// </summary>
        private void CreateRaid6()
        {
            if (System.Windows.Forms.MessageBox.Show("This Action Will Format All Disks", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);

                string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                Process proc1 = new Process();
                proc1.StartInfo.FileName = "cmd.exe";
                proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc1.StartInfo.Arguments = batCommand1;
                proc1.Start();
                proc1.WaitForExit();
                if (File.Exists(gGetDiskID_Path)) File.Delete(gGetDiskID_Path);
                if (File.Exists(gGetRaidPhydrvInfo_path)) File.Delete(gGetRaidPhydrvInfo_path);
                if (File.Exists(gtest1_path)) File.Delete(gtest1_path);
            }
            else
            {
                Window1 cmWindow = new Window1();
                cmWindow.ShowDialog();

                // The build proceeds only on the exact text Confirm.
                if (cmWindow.textBox1.Text == "Confirm")
                {
                    ExtractResource("WpfApplication2.EmbedRes.GetDiskID.bat", gGetDiskID_Path);
                    ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);
                    ExtractResource("WpfApplication2.EmbedRes.test1.txt", gtest1_path);


                    Debug.Print("RAID_6 selected");

                    UpdateProgress(5);

                    //===============================================
                    //This part is to delete exist spare
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // Runs exspd so the existence of SpareDrvId can decide the prompt.
                    string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exspd";                            //Delete exist spare
                    Process proc = new Process();
                    proc.StartInfo.FileName = "cmd.exe";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Arguments = batCommand;
                    proc.Start();
                    proc.WaitForExit();

                    // Detect exist spare PD
                    if (File.Exists(@"C:\\PromiseApp\\batch\\SpareDrvId"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Spare, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\SpareDrvId");
                            String spareId = sr_2.ReadLine();
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a del -i ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // The cleaned first spare id is the only argument after -i.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(spareId);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Declining resets the bar and returns.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(10);
                    //===============================================
                    //Here we collect all exist Array, and delete them
                    //===============================================
                    UpdateProgress(15);
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // exarr is run so that OKArrayInfo appears when arrays exist.
                    string batCommand1 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exarr";                            //Delete exist array
                    Process proc1 = new Process();
                    proc1.StartInfo.FileName = "cmd.exe";
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc1.StartInfo.Arguments = batCommand1;
                    proc1.Start();
                    proc1.WaitForExit();

                    // Detect exist array
                    if (File.Exists(@"C:\\PromiseApp\\batch\\OKArrayInfo"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Array, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\OKArrayInfo");
                            String ArrayId = String.Empty;
                            String IdResult = String.Empty;
                            while ((ArrayId = sr_2.ReadLine()) != null)
                            {
                                // Plain concatenation of every line into the -d argument.
                                IdResult += ArrayId;

                            }
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a del -d ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(IdResult);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Declining the array prompt resets the bar and stops.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(20);
                    UpdateProgress(25);
                    //===============================================
                    //Search for unconfigured PD
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    String batCommand2 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat uncpd";
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "cmd.exe";
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.StartInfo.Arguments = batCommand2;
                    proc2.Start();
                    proc2.WaitForExit();

                    String line = String.Empty;
                    String PDcontext = String.Empty;
                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo");
                            while ((line = sr.ReadLine()) != null)
                            {
                                // Joined lines form the -p drive list for the RAID 6 build.
                                PDcontext += line;
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("unconfigure exception"); this.Close();
                        return;
                    }
                    UpdateProgress(30);
                    UpdateProgress(35);
                    //===============================================
                    //Build raid6 from Unconfigured PD
                    //===============================================

                    string batCommand3_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a add -p ";
                    // Level flag 6, with the same escaped quotes as the other builders.
                    string batCommand3_2 = " -l \\\"raid=6\\\"";
                    Process proc3 = new Process();
                    proc3.StartInfo.FileName = "cmd.exe";
                    proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc3.StartInfo.Arguments = batCommand3_1 + CleanArg(PDcontext) + batCommand3_2;
                    proc3.Start();
                    proc3.WaitForExit();

                    UpdateProgress(40);
                    UpdateProgress(45);
                    //===============================================
                    //Init the array
                    //===============================================
                    string batCommand4 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C init -a start -l0 -q 1024";
                    Process proc4 = new Process();
                    proc4.StartInfo.FileName = "cmd.exe";
                    proc4.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc4.StartInfo.Arguments = batCommand4;
                    // Initializes logical drive 0.
                    proc4.Start();
                    proc4.WaitForExit();

                    UpdateProgress(50);
                    UpdateProgress(55);

                    //===============================================
                    //new RAID6 only one Arry, so we Get bga to find "NumberOfInit: 0"
                    //===============================================
                    string batCommand5 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C bga | find ""NumberOfInit: 0""";
                    Process proc5 = new Process();
                    proc5.StartInfo.FileName = "cmd.exe";
                    proc5.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc5.StartInfo.Arguments = batCommand5;
                    // Same unbounded wait on the UI thread as the other builders, with the bar at
                    // 55.
                    while (true)
                    {
                        proc5.Start();
                        proc5.WaitForExit();
                        if (proc5.ExitCode.ToString() == "0")
                        {
                            break;
                        }
                    }
                    UpdateProgress(80);
                    UpdateProgress(85);
                    //===============================================
                    //Since RAID create, user can create partition with diskpart
                    //===============================================

                    //get the disk id with PD ID
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetDiskID.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetDiskID.bat");
                        this.Close();
                        return;
                    }
                    String batCommandx = @"/c C:\PromiseApp\Batch\GetDiskID.bat";
                    Process procx = new Process();
                    procx.StartInfo.FileName = "cmd.exe";
                    procx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procx.StartInfo.Arguments = batCommandx;
                    procx.Start();
                    procx.WaitForExit();
                    //end

                    line = String.Empty;

                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\Batch\\PromiseDiskId"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\PromiseDiskId");
                            line = String.Empty;
                            // Labels are numbered from 1 in file order.
                            int diskNum = 1;
                            while ((line = sr.ReadLine()) != null)
                            {
                                StreamWriter sw1 = new StreamWriter(@"C:\\PromiseApp\\Batch\\DSscript");
                                sw1.WriteLine("select disk " + line);
                                sw1.WriteLine("clean");
                                sw1.WriteLine("convert gpt");
                                sw1.WriteLine("create par pri");
                                // diskNum enters the label through the format overload, then
                                // advances by one.
                                sw1.WriteLine("format quick fs=ntfs label=Prom_data{0}", diskNum++);
                                sw1.WriteLine("assign");
                                sw1.Close();

                                string batCommand9 = @"/c diskpart /s C:\PromiseApp\Batch\DSscript";
                                Process proc9 = new Process();
                                proc9.StartInfo.FileName = "cmd.exe";
                                proc9.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                proc9.StartInfo.Arguments = batCommand9;
                                proc9.Start();
                                proc9.WaitForExit();
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) PD lost");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("diskpart exception"); this.Close();
                        return;
                    }


                    UpdateProgress(100);
                    System.Windows.MessageBox.Show("Complete");


                    // Checked again before the final script step.
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand8 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                    Process proc8 = new Process();
                    proc8.StartInfo.FileName = "cmd.exe";
                    proc8.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc8.StartInfo.Arguments = batCommand8;
                    proc8.Start();
                    proc8.WaitForExit();
                    File.Delete(gGetDiskID_Path);
                    File.Delete(gGetRaidPhydrvInfo_path);
                    File.Delete(gtest1_path);
                    // Resets the bar for the next run.
                    UpdateProgress(0);
                }

            }
        }
        #endregion

        #region [Create NO_RAID Creator]
        /// <summary>
        /// Instead of one array over all drives, creates a separate single-drive RAID 0 array for
        /// each unconfigured drive. It then asks the script for the resulting logical drives and
        /// starts initialization on each of them before the shared wait and partitioning.
        /// Confirmation, spare and array removal, partitioning and clean-up match CreateRaid0.
        /// </summary>
        private void CreateRaidNoRaid()
        {
            if (System.Windows.Forms.MessageBox.Show("This Action Will Format All Disks", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);

                string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                Process proc1 = new Process();
                proc1.StartInfo.FileName = "cmd.exe";
                proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc1.StartInfo.Arguments = batCommand1;
                proc1.Start();
                proc1.WaitForExit();
                if (File.Exists(gGetDiskID_Path)) File.Delete(gGetDiskID_Path);
                if (File.Exists(gGetRaidPhydrvInfo_path)) File.Delete(gGetRaidPhydrvInfo_path);
                if (File.Exists(gtest1_path)) File.Delete(gtest1_path);
            }
            else
            {
                Window1 cmWindow = new Window1();
                cmWindow.ShowDialog();

                // Same exact Confirm check as the other builders.
                if (cmWindow.textBox1.Text == "Confirm")
                {
                    ExtractResource("WpfApplication2.EmbedRes.GetDiskID.bat", gGetDiskID_Path);
                    ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);
                    ExtractResource("WpfApplication2.EmbedRes.test1.txt", gtest1_path);


                    Debug.Print("NO_RAID selected");

                    UpdateProgress(5);



                    //===============================================
                    //This part is to delete exist spare
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // Runs exspd first, so an existing spare can be removed before any drive is
                    // listed as unconfigured.
                    string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exspd";                            //Delete exist spare
                    Process proc = new Process();
                    proc.StartInfo.FileName = "cmd.exe";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Arguments = batCommand;
                    proc.Start();
                    proc.WaitForExit();

                    // Detect exist spare PD
                    if (File.Exists(@"C:\\PromiseApp\\batch\\SpareDrvId"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Spare, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\SpareDrvId");
                            String spareId = sr_2.ReadLine();
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a del -i ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // Removes the spare named on the first line of SpareDrvId, with cmd
                            // metacharacters stripped.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(spareId);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Declining resets the bar and stops before any array is touched.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(10);
                    //===============================================
                    //Here we collect all exist Array, and delete them
                    //===============================================
                    UpdateProgress(15);
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand1 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exarr";                            //Delete exist array
                    Process proc1 = new Process();
                    proc1.StartInfo.FileName = "cmd.exe";
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc1.StartInfo.Arguments = batCommand1;
                    proc1.Start();
                    proc1.WaitForExit();

                    // Detect exist array
                    if (File.Exists(@"C:\\PromiseApp\\batch\\OKArrayInfo"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Array, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\OKArrayInfo");
                            String ArrayId = String.Empty;
                            String IdResult = String.Empty;
                            while ((ArrayId = sr_2.ReadLine()) != null)
                            {
                                IdResult += ArrayId;

                            }
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a del -d ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(IdResult);
                            proc_2.Start();
                            proc_2.WaitForExit();
                            // Writes the deletion's exit code to the debug output. It is the only
                            // place a deletion result is read, and it does not change the flow.
                            Debug.Print(proc_2.ExitCode.ToString());
                            sr_2.Close();
                        }
                        else
                        {
                            // Declining the array prompt resets the bar and returns.
                            UpdateProgress(0);
                            return;
                        }
                    }
                    UpdateProgress(20);
                    UpdateProgress(25);
                    //===============================================
                    //Search for unconfigured PD
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    String batCommand2 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat uncpd";
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "cmd.exe";
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.StartInfo.Arguments = batCommand2;
                    proc2.Start();
                    proc2.WaitForExit();

                    // The presence of the file decides between building and closing; its lines are
                    // read one per array below, not joined.
                    if (File.Exists(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo"))
                    {
                        StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo");
                        String line = String.Empty;
                        // In this method PDcontext holds a single drive line at a time, not the
                        // joined list the other builders use.
                        String PDcontext = String.Empty;
                        Debug.Print(PDcontext);
                        UpdateProgress(30);
                        UpdateProgress(35);
                        //===============================================
                        //Build a RAID0 array on each Unconfigured PD
                        //===============================================

                        string batCommand3_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a add -p ";
                        string batCommand3_2 = " -l \\\"raid=0\\\"";
                        // One Process object serves every array. Its Arguments are replaced before
                        // each Start, and the file reader stays open for the whole loop.
                        Process proc3 = new Process();
                        proc3.StartInfo.FileName = "cmd.exe";
                        proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        while ((line = sr.ReadLine()) != null)
                        {
                            PDcontext = line;
                            proc3.StartInfo.Arguments = batCommand3_1 + CleanArg(PDcontext) + batCommand3_2;
                            proc3.Start();
                            proc3.WaitForExit();
                        }
                        // The reader is closed only after the last array command has returned.
                        sr.Close();
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                        this.Close();
                        return;
                    }
                    UpdateProgress(40);
                    UpdateProgress(45);

                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // exlgd is expected to write LogDrvId with one logical drive id per line,
                    // covering the arrays just created.
                    String logd_batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exlgd";             //find logic drive
                    Process logd_proc = new Process();
                    logd_proc.StartInfo.FileName = "cmd.exe";
                    logd_proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    logd_proc.StartInfo.Arguments = logd_batCommand;
                    logd_proc.Start();
                    logd_proc.WaitForExit();

                    if (File.Exists(@"C:\\PromiseApp\\batch\\LogDrvId"))
                    {
                        StreamReader LogDrvId_sr = new StreamReader(@"C:\\PromiseApp\\batch\\LogDrvId");
                        String LogDrvId_line = String.Empty;

                        //===============================================
                        //Init the array
                        //===============================================
                        string batCommand4_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C init -a start -q 1024 -l";
                        // The id is appended directly after -l with no space, the same form as the
                        // fixed -l0 elsewhere, so id 2 becomes -l2.
                        Process proc4 = new Process();
                        proc4.StartInfo.FileName = "cmd.exe";
                        proc4.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        // Starts initialization on each listed logical drive in turn. Each start
                        // command is awaited, and the wait further down then covers all of them.
                        while ((LogDrvId_line = LogDrvId_sr.ReadLine()) != null)
                        {
                            proc4.StartInfo.Arguments = batCommand4_1 + CleanArg(LogDrvId_line);
                            // Prints each full argument string to the debug output before it runs.
                            Debug.Print(proc4.StartInfo.Arguments);
                            proc4.Start();
                            proc4.WaitForExit();
                        }
                        LogDrvId_sr.Close();
                    }
                    else
                    {
                        // Without LogDrvId the arrays stay created but uninitialized, and the
                        // window closes.
                        System.Windows.MessageBox.Show("(Error) Can't Find LogDrvId");
                        this.Close();
                        return;
                    }



                    UpdateProgress(50);

                    UpdateProgress(55);

                    //===============================================
                    //wait until bga reports "NumberOfInit: 0"
                    //===============================================
                    string batCommand5 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C bga | find ""NumberOfInit: 0""";
                    Process proc5 = new Process();
                    proc5.StartInfo.FileName = "cmd.exe";
                    proc5.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc5.StartInfo.Arguments = batCommand5;
                    // One wait serves every initialization started above, since the same
                    // NumberOfInit: 0 text is searched however many there are. It runs on the UI
                    // thread with the bar at 55.
                    while (true)
                    {
                        proc5.Start();
                        proc5.WaitForExit();
                        if (proc5.ExitCode.ToString() == "0")
                        {
                            break;
                        }
                    }
                    UpdateProgress(80);
                    UpdateProgress(85);
                    //===============================================
                    //Since RAID create, user can create partition with diskpart
                    //===============================================

                    //get the disk id with PD ID
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetDiskID.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetDiskID.bat");
                        this.Close();
                        return;
                    }
                    String batCommandx = @"/c C:\PromiseApp\Batch\GetDiskID.bat";
                    Process procx = new Process();
                    procx.StartInfo.FileName = "cmd.exe";
                    procx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procx.StartInfo.Arguments = batCommandx;
                    procx.Start();
                    procx.WaitForExit();
                    //end

                    String diskLine = String.Empty;

                    // The disk-id lines are held in diskLine, a new name, because line was
                    // declared inside the earlier if block and is out of scope here.
                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\Batch\\PromiseDiskId"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\PromiseDiskId");
                            diskLine = String.Empty;
                            int diskNum = 1;
                            // Every disk the id file lists is repartitioned, labelled 1, 2, 3 and
                            // so on in file order.
                            while ((diskLine = sr.ReadLine()) != null)
                            {
                                StreamWriter sw1 = new StreamWriter(@"C:\\PromiseApp\\Batch\\DSscript");
                                sw1.WriteLine("select disk " + diskLine);
                                sw1.WriteLine("clean");
                                sw1.WriteLine("convert gpt");
                                sw1.WriteLine("create par pri");
                                // The format overload puts diskNum into the label before the
                                // increment.
                                sw1.WriteLine("format quick fs=ntfs label=Prom_data{0}", diskNum++);
                                sw1.WriteLine("assign");
                                sw1.Close();

                                string batCommand9 = @"/c diskpart /s C:\PromiseApp\Batch\DSscript";
                                Process proc9 = new Process();
                                proc9.StartInfo.FileName = "cmd.exe";
                                proc9.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                proc9.StartInfo.Arguments = batCommand9;
                                proc9.Start();
                                proc9.WaitForExit();
                            }
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) PD lost");
                            this.Close();
                            return;
                        }


                    }
                    catch (System.Exception ee)
                    {
                        // Any exception in this block closes the window part way through the
                        // disks.
                        System.Windows.MessageBox.Show("diskpart exception"); this.Close();
                        return;
                    } 


                    UpdateProgress(100);
                    // Shown before the final clean-up, which runs once the message box is
                    // dismissed.
                    System.Windows.MessageBox.Show("Complete");

                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand8 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                    Process proc8 = new Process();
                    proc8.StartInfo.FileName = "cmd.exe";
                    proc8.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc8.StartInfo.Arguments = batCommand8;
                    proc8.Start();
                    proc8.WaitForExit();
                    File.Delete(gGetDiskID_Path);
                    File.Delete(gGetRaidPhydrvInfo_path);
                    File.Delete(gtest1_path);
                    // Resets the bar after the deletes.
                    UpdateProgress(0);
                }

            }
        }
        #endregion

        #region [Create Raid10 Creator]
        /// <summary>
        /// Same sequence and progress milestones as CreateRaid0, building with raid=10. One
        /// difference: declining the spare or array prompt returns without resetting the bar, which
        /// stays at 5 or 15.
        /// </summary>
        private void CreateRaid10()
        {
            if (System.Windows.Forms.MessageBox.Show("This Action Will Format All Disks", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);

                string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                Process proc1 = new Process();
                proc1.StartInfo.FileName = "cmd.exe";
                proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc1.StartInfo.Arguments = batCommand1;
                proc1.Start();
                proc1.WaitForExit();
                if (File.Exists(gGetDiskID_Path)) File.Delete(gGetDiskID_Path);
                if (File.Exists(gGetRaidPhydrvInfo_path)) File.Delete(gGetRaidPhydrvInfo_path);
                if (File.Exists(gtest1_path)) File.Delete(gtest1_path);
            }
            else
            {
                Window1 cmWindow = new Window1();
                cmWindow.ShowDialog();

                // The build runs only when the confirmation text is exactly Confirm.
                if (cmWindow.textBox1.Text == "Confirm")
                {
                    ExtractResource("WpfApplication2.EmbedRes.GetDiskID.bat", gGetDiskID_Path);
                    ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);
                    ExtractResource("WpfApplication2.EmbedRes.test1.txt", gtest1_path);


                    Debug.Print("RAID_1+0 selected");

                    UpdateProgress(5);


                    //===============================================
                    //This part is to delete exist spare
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // Runs exspd so that SpareDrvId shows whether a spare exists.
                    string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exspd";                            //Delete exist spare
                    Process proc = new Process();
                    proc.StartInfo.FileName = "cmd.exe";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Arguments = batCommand;
                    proc.Start();
                    proc.WaitForExit();

                    // Detect exist spare PD
                    if (File.Exists(@"C:\\PromiseApp\\batch\\SpareDrvId"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Spare, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\SpareDrvId");
                            String spareId = sr_2.ReadLine();
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a del -i ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // Appends the cleaned first spare id after -i.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(spareId);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Returns with the bar left at 5 and the extracted files in place.
                            return;
                        }
                    }
                    UpdateProgress(10);
                    //===============================================
                    //Here we collect all exist Array, and delete them
                    //===============================================
                    UpdateProgress(15);
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand1 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exarr";                            //Delete exist array
                    Process proc1 = new Process();
                    proc1.StartInfo.FileName = "cmd.exe";
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc1.StartInfo.Arguments = batCommand1;
                    proc1.Start();
                    proc1.WaitForExit();

                    // Detect exist array
                    if (File.Exists(@"C:\\PromiseApp\\batch\\OKArrayInfo"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Array, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\OKArrayInfo");
                            String ArrayId = String.Empty;
                            String IdResult = String.Empty;
                            while ((ArrayId = sr_2.ReadLine()) != null)
                            {
                                // Joins all array ids without separators.
                                IdResult += ArrayId;

                            }
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a del -d ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(IdResult);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Returns with the bar left at 15.
                            return;
                        }
                    }
                    UpdateProgress(20);
                    UpdateProgress(25);
                    //===============================================
                    //Search for unconfigured PD
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    String batCommand2 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat uncpd";
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "cmd.exe";
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.StartInfo.Arguments = batCommand2;
                    proc2.Start();
                    proc2.WaitForExit();

                    String line = String.Empty;
                    String PDcontext = String.Empty;
                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo");
                            while ((line = sr.ReadLine()) != null)
                            {
                                // The joined lines become the -p list for the RAID 10 build.
                                PDcontext += line;
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("unconfigure exception"); this.Close();
                        return;
                    }
                    UpdateProgress(30);
                    UpdateProgress(35);
                    //===============================================
                    //Build raid10 from Unconfigured PD
                    //===============================================

                    string batCommand3_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a add -p ";
                    // Level flag 10. The entry is offered only for even drive counts from 4, both
                    // at startup and in button2_Click.
                    string batCommand3_2 = " -l \\\"raid=10\\\"";
                    Process proc3 = new Process();
                    proc3.StartInfo.FileName = "cmd.exe";
                    proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Only the drive list passes through CleanArg; the quoted level suffix is
                    // passed as written.
                    proc3.StartInfo.Arguments = batCommand3_1 + CleanArg(PDcontext) + batCommand3_2;
                    proc3.Start();
                    proc3.WaitForExit();

                    UpdateProgress(40);
                    UpdateProgress(45);
                    //===============================================
                    //Init the array
                    //===============================================
                    string batCommand4 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C init -a start -l0 -q 1024";
                    Process proc4 = new Process();
                    proc4.StartInfo.FileName = "cmd.exe";
                    proc4.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc4.StartInfo.Arguments = batCommand4;
                    // Initializes logical drive 0 after the build returns.
                    proc4.Start();
                    proc4.WaitForExit();

                    UpdateProgress(50);

                    UpdateProgress(55);

                    //===============================================
                    //new RAID10 only one Arry, so we Get bga to find "NumberOfInit: 0"
                    //===============================================
                    string batCommand5 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C bga | find ""NumberOfInit: 0""";
                    Process proc5 = new Process();
                    proc5.StartInfo.FileName = "cmd.exe";
                    proc5.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc5.StartInfo.Arguments = batCommand5;
                    // Waits on the UI thread until the bga listing reports NumberOfInit: 0, with
                    // the bar at 55.
                    while (true)
                    {
                        proc5.Start();
                        proc5.WaitForExit();
                        if (proc5.ExitCode.ToString() == "0")
                        {
                            break;
                        }
                    }
                    UpdateProgress(80);
                    UpdateProgress(85);
                    //===============================================
                    //Since RAID create, user can create partition with diskpart
                    //===============================================

                    //get the disk id with PD ID
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetDiskID.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetDiskID.bat");
                        this.Close();
                        return;
                    }
                    String batCommandx = @"/c C:\PromiseApp\Batch\GetDiskID.bat";
                    Process procx = new Process();
                    procx.StartInfo.FileName = "cmd.exe";
                    procx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procx.StartInfo.Arguments = batCommandx;
                    procx.Start();
                    procx.WaitForExit();
                    //end

                    line = String.Empty;

                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\Batch\\PromiseDiskId"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\PromiseDiskId");
                            line = String.Empty;
                            // Labels are numbered from 1 per listed disk.
                            int diskNum = 1;
                            while ((line = sr.ReadLine()) != null)
                            {
                                StreamWriter sw1 = new StreamWriter(@"C:\\PromiseApp\\Batch\\DSscript");
                                sw1.WriteLine("select disk " + line);
                                sw1.WriteLine("clean");
                                sw1.WriteLine("convert gpt");
                                sw1.WriteLine("create par pri");
                                // diskNum is formatted into the label, then incremented.
                                sw1.WriteLine("format quick fs=ntfs label=Prom_data{0}", diskNum++);
                                sw1.WriteLine("assign");
                                sw1.Close();

                                string batCommand9 = @"/c diskpart /s C:\PromiseApp\Batch\DSscript";
                                Process proc9 = new Process();
                                proc9.StartInfo.FileName = "cmd.exe";
                                proc9.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                proc9.StartInfo.Arguments = batCommand9;
                                proc9.Start();
                                proc9.WaitForExit();
                            }
                            Debug.Print(PDcontext);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) PD lost");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("diskpart exception"); this.Close();
                        return;
                    } 


                    UpdateProgress(100);
                    System.Windows.MessageBox.Show("Complete");

                    // Checked before the closing script step; if the check fails, the window
                    // closes and the extracted files stay.
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand8 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                    Process proc8 = new Process();
                    proc8.StartInfo.FileName = "cmd.exe";
                    proc8.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc8.StartInfo.Arguments = batCommand8;
                    proc8.Start();
                    proc8.WaitForExit();
                    File.Delete(gGetDiskID_Path);
                    File.Delete(gGetRaidPhydrvInfo_path);
                    File.Delete(gtest1_path);
                    // Resets the bar after a finished run.
                    UpdateProgress(0);
                }

            }
        }
        #endregion

        #region [Create Raid5 HotSpare Creator]
        /// <summary>
        /// Sets aside one drive as a hot spare, then builds a RAID 5 array. After the usual spare
        /// and array removal, the maxpd step names one drive, which is added as a spare. Only after
        /// that is the unconfigured-drive list read and used for the build. Initialization,
        /// waiting, partitioning and clean-up follow CreateRaid0, with milestones up to 65 before
        /// the wait and 85 to 90 after it.
        /// </summary>
        private void CreateRaid5Spare()
        {
            if (System.Windows.Forms.MessageBox.Show("This Action Will Format All Disks", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);

                string batCommand1 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                Process proc1 = new Process();
                proc1.StartInfo.FileName = "cmd.exe";
                proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc1.StartInfo.Arguments = batCommand1;
                proc1.Start();
                proc1.WaitForExit();
                if (File.Exists(gGetDiskID_Path)) File.Delete(gGetDiskID_Path);
                if (File.Exists(gGetRaidPhydrvInfo_path)) File.Delete(gGetRaidPhydrvInfo_path);
                if (File.Exists(gtest1_path)) File.Delete(gtest1_path);
            }
            else
            {
                Window1 cmWindow = new Window1();
                cmWindow.ShowDialog();

                // The build runs only on the exact text Confirm.
                if (cmWindow.textBox1.Text == "Confirm")
                {
                    ExtractResource("WpfApplication2.EmbedRes.GetDiskID.bat", gGetDiskID_Path);
                    ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);
                    ExtractResource("WpfApplication2.EmbedRes.test1.txt", gtest1_path);


                    Debug.Print("RAID_5+Hotspare selected");


                    UpdateProgress(5);
                    //===============================================
                    //This part is to delete exist spare
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // Removes any existing spare first, so the spare added later is the only one.
                    string batCommand = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exspd";                            //Delete exist spare
                    Process proc = new Process();
                    proc.StartInfo.FileName = "cmd.exe";
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.StartInfo.Arguments = batCommand;
                    proc.Start();
                    proc.WaitForExit();

                    // Detect exist spare PD
                    if (File.Exists(@"C:\\PromiseApp\\batch\\SpareDrvId"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Spare, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\SpareDrvId");
                            String spareId = sr_2.ReadLine();
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a del -i ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // Appends the cleaned first line of SpareDrvId after -i.
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(spareId);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Returns with the bar left at 5, as in CreateRaid10.
                            return;
                        }
                    }
                    UpdateProgress(10);
                    //===============================================
                    //Here we collect all exist Array, and delete them
                    //===============================================
                    UpdateProgress(15);
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    string batCommand1 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat exarr";                            //Delete exist array
                    Process proc1 = new Process();
                    proc1.StartInfo.FileName = "cmd.exe";
                    proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc1.StartInfo.Arguments = batCommand1;
                    proc1.Start();
                    proc1.WaitForExit();

                    // Detect exist array
                    if (File.Exists(@"C:\\PromiseApp\\batch\\OKArrayInfo"))
                    {
                        if (System.Windows.Forms.MessageBox.Show("Detect Exited Array, Press Yes to Continue", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            StreamReader sr_2 = new StreamReader(@"C:\\PromiseApp\\batch\\OKArrayInfo");
                            String ArrayId = String.Empty;
                            String IdResult = String.Empty;
                            while ((ArrayId = sr_2.ReadLine()) != null)
                            {
                                // Array ids are joined with no separator into the -d argument.
                                IdResult += ArrayId;

                            }
                            string batcommand_2 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a del -d ";
                            Process proc_2 = new Process();
                            proc_2.StartInfo.FileName = "cmd.exe";
                            proc_2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc_2.StartInfo.Arguments = batcommand_2 + CleanArg(IdResult);
                            proc_2.Start();
                            proc_2.WaitForExit();

                            sr_2.Close();
                        }
                        else
                        {
                            // Returns with the bar left at 15.
                            return;
                        }
                    }
                    UpdateProgress(20);
                    UpdateProgress(25);


                    //Find the max drive ID for the hot spare


                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // maxpd is expected to write MaxDrvId; only its first line is used, as the
                    // spare drive id.
                    String batCommand2 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat maxpd";    //find max drive ID
                    Process proc2 = new Process();
                    proc2.StartInfo.FileName = "cmd.exe";
                    proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc2.StartInfo.Arguments = batCommand2;
                    proc2.Start();
                    proc2.WaitForExit();

                    String PDcontext = String.Empty;

                    if (File.Exists(@"C:\\PromiseApp\\batch\\MaxDrvId"))
                    {
                        StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\MaxDrvId");
                        // An empty first line gives an empty id and an empty file gives null.
                        // Either way the spare command then runs with nothing after -p.
                        PDcontext = sr.ReadLine();

                        sr.Close();
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                        this.Close();
                        return;
                    }
                    // Progress reaches 30 and 35 only after MaxDrvId has been read.
                    UpdateProgress(30);
                    UpdateProgress(35);
                    //===============================================
                    //Add the hot spare
                    //===============================================

                    string batCommand3_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C spare -a add -p ";
                    Process proc3 = new Process();
                    proc3.StartInfo.FileName = "cmd.exe";
                    proc3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Only the cleaned drive id follows -p; no other options are passed to the
                    // spare add.
                    proc3.StartInfo.Arguments = batCommand3_1 + CleanArg(PDcontext);
                    proc3.Start();
                    proc3.WaitForExit();

                    UpdateProgress(40);
                    UpdateProgress(45);
                    //===============================================
                    //Search for unconfigured PD
                    //===============================================
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't Find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }
                    // The unconfigured list is read after the spare add, so the order of these two
                    // steps decides which drives the array is built from.
                    String batCommand4 = @"/c C:\PromiseApp\batch\GetRaidPhydrvInfo.bat uncpd";
                    Process proc4 = new Process();
                    proc4.StartInfo.FileName = "cmd.exe";
                    proc4.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc4.StartInfo.Arguments = batCommand4;
                    proc4.Start();
                    proc4.WaitForExit();

                    String line = String.Empty;
                    // PDcontext2 keeps this joined list separate from the spare id still held in
                    // PDcontext.
                    String PDcontext2 = String.Empty;
                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\batch\\UnconfiguredPDInfo");
                            while ((line = sr.ReadLine()) != null)
                            {
                                // Lines are joined without separators, as in the other builders.
                                PDcontext2 += line;
                            }
                            Debug.Print(PDcontext2);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) Can't Find Unconfigured PD");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("unconfigure exception"); this.Close();
                        return;
                    }
                    UpdateProgress(50);
                    UpdateProgress(55);
                    //===============================================
                    //Build RAID5 from Unconfigured PD
                    //===============================================

                    string batCommand5_1 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C array -a add -p ";
                    string batCommand5_2 = " -l \\\"raid=5\\\"";
                    Process proc5 = new Process();
                    proc5.StartInfo.FileName = "cmd.exe";
                    proc5.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Level flag 5 with the same escaped quotes; the list is whatever the file
                    // reported after the spare was added.
                    proc5.StartInfo.Arguments = batCommand5_1 + CleanArg(PDcontext2) + batCommand5_2;
                    proc5.Start();
                    proc5.WaitForExit();

                    UpdateProgress(60);
                    UpdateProgress(65);
                    //===============================================
                    //Init the array
                    //===============================================
                    string batCommand6 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C init -a start -l0 -q 1024";
                    // Initializes logical drive 0 after the build returns.
                    Process proc6 = new Process();
                    proc6.StartInfo.FileName = "cmd.exe";
                    proc6.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc6.StartInfo.Arguments = batCommand6;
                    proc6.Start();
                    proc6.WaitForExit();

                    // This wait has no milestone before it, so the bar stays at 65 while the loop
                    // below runs.
                    string batCommand7 = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C bga | find ""NumberOfInit: 0""";
                    Process proc7 = new Process();
                    proc7.StartInfo.FileName = "cmd.exe";
                    proc7.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc7.StartInfo.Arguments = batCommand7;
                    // Restarts the find pipeline on the UI thread until it exits 0.
                    while (true)
                    {
                        proc7.Start();
                        proc7.WaitForExit();
                        if (proc7.ExitCode.ToString() == "0")
                        {
                            break;
                        }
                    }
                    UpdateProgress(85);
                    UpdateProgress(90);
                    //===============================================
                    //Since RAID create, user can create partition with diskpart
                    //===============================================

                    //get the disk id with PD ID by GetDiskID.bat
                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetDiskID.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetDiskID.bat");
                        this.Close();
                        return;
                    }
                    String batCommandx = @"/c C:\PromiseApp\Batch\GetDiskID.bat";
                    Process procx = new Process();
                    procx.StartInfo.FileName = "cmd.exe";
                    procx.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procx.StartInfo.Arguments = batCommandx;
                    procx.Start();
                    procx.WaitForExit();
                    //end


                    line = String.Empty;

                    try
                    {
                        if (File.Exists(@"C:\\PromiseApp\\Batch\\PromiseDiskId"))
                        {
                            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\PromiseDiskId");
                            line = String.Empty;
                            // Labels are numbered from 1 in file order.
                            int diskNum = 1;
                            while ((line = sr.ReadLine()) != null)
                            {
                                StreamWriter sw1 = new StreamWriter(@"C:\\PromiseApp\\Batch\\DSscript");
                                sw1.WriteLine("select disk " + line);
                                sw1.WriteLine("clean");
                                sw1.WriteLine("convert gpt");
                                sw1.WriteLine("create par pri");
                                // diskNum enters the label through the format overload and then
                                // advances.
                                sw1.WriteLine("format quick fs=ntfs label=Prom_data{0}", diskNum++);
                                sw1.WriteLine("assign");
                                sw1.Close();

                                string batCommand9 = @"/c diskpart /s C:\PromiseApp\Batch\DSscript";
                                Process proc9 = new Process();
                                proc9.StartInfo.FileName = "cmd.exe";
                                proc9.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                proc9.StartInfo.Arguments = batCommand9;
                                proc9.Start();
                                proc9.WaitForExit();
                            }
                            // Prints the array's drive list, not the spare id.
                            Debug.Print(PDcontext2);
                            sr.Close();
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("(Error) PD lost");
                            this.Close();
                            return;
                        }
                    }
                    catch (System.Exception ee)
                    {
                        System.Windows.MessageBox.Show("diskpart exception"); this.Close();
                        return;
                    } 

                    // 100 and Complete come before the final script step and deletes.
                    UpdateProgress(100);
                    System.Windows.MessageBox.Show("Complete");

                    if (!(File.Exists("C:\\\\PromiseApp\\\\batch\\\\GetRaidPhydrvInfo.bat")))
                    {
                        System.Windows.MessageBox.Show("(Error) Can't find GetRaidPhydrvInfo.bat");
                        Close();
                        return;
                    }

                    string batCommand8 = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat clstmp";
                    Process proc8 = new Process();
                    proc8.StartInfo.FileName = "cmd.exe";
                    proc8.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc8.StartInfo.Arguments = batCommand8;
                    proc8.Start();
                    proc8.WaitForExit();
                    File.Delete(gGetDiskID_Path);
                    File.Delete(gGetRaidPhydrvInfo_path);
                    File.Delete(gtest1_path);
                    // Resets the bar after the three deletes.
                    UpdateProgress(0);
                }

            }
        }
        #endregion



        /// <summary>
        /// Rebuilds tab two each time it is selected, picking the layout from the subsystem
        /// listing.
        /// </summary>
        private void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so selection changes in comboBox1 or
            // other selectors inside the tabs also reach this handler. Comparing Source keeps only
            // the tab control's own changes, so a new RAID level choice does not trigger a
            // rebuild.
            if (e.Source != tabControl1) return;

            // This runs on every tab change, including moving away from tab two, and only
            // afterwards is the selected tab checked. find exits 0 when the subsystem listing
            // contains the model string.
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C subsys | find ""A2200""";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();


            // An exit code other than 0, meaning no match or a failed command, gives the
            // sixteen-button layout; 0 gives six. Only one of the two tests can hold for a single
            // run.
            if (tabControl1.SelectedItem == tabItem2 && proc.ExitCode.ToString() != "0")
            {
                Add16BtnTab();
            }

            if (tabControl1.SelectedItem == tabItem2 && proc.ExitCode.ToString() == "0")
            {
                Add6BtnTab();
            }

        }

        /// <summary>
        /// Only makes sure the batch folder exists; the selected value is read later by
        /// button1_Click.
        /// </summary>
        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!Directory.Exists(gBat_path)) Directory.CreateDirectory(gBat_path);
        }


        /// <summary>
        /// Reads the drive count again and refills comboBox1. Unlike the constructor, it handles
        /// only counts 1 to 6, lists the levels in a different order and sets no SelectedIndex.
        /// After a refill, SelectedItem is therefore null and button1_Click does nothing until the
        /// user picks an entry. The extracted script is left in the folder afterwards.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            ExtractResource("WpfApplication2.EmbedRes.GetRaidPhydrvInfo.bat", gGetRaidPhydrvInfo_path);


            // Same ttpd step as at startup; it must leave TotalPDCnt before the read below.
            string batCommand = @"/c C:\PromiseApp\Batch\GetRaidPhydrvInfo.bat ttpd";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            // A missing TotalPDCnt throws FileNotFoundException from this constructor, and no
            // handler in this method catches it.
            StreamReader sr = new StreamReader(@"C:\\PromiseApp\\Batch\\TotalPDCnt");
            String PDNums = sr.ReadLine();
            Debug.Print(PDNums);
            sr.Close();


            // These are separate ifs, but the counts are distinct, so at most one matches. A count
            // above 6, a missing trailing space or an empty file leaves the current items as they
            // are.
            if (PDNums == "1 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_0");
            }
            if (PDNums == "2 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_0");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1");
            }
            if (PDNums == "3 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("NO_RAID");
            }
            if (PDNums == "4 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5+HotSpare");
            }
            if (PDNums == "5 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("RAID_6");
            }
            if (PDNums == "6 ")
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("RAID_5");
                comboBox1.Items.Add("NO_RAID");
                comboBox1.Items.Add("RAID_1+0");
                comboBox1.Items.Add("RAID_5+HotSpare");
                comboBox1.Items.Add("RAID_6");
            }


            // The reader was already closed after the count was read.
            sr.Close();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Shows drive 1's verbose details. cmd redirects the tool's output into disk01.txt; that
        /// file is read whole into diskdetailview and then deleted. The redirection needs cmd /c
        /// because Process does not interpret the &gt; operator itself.
        /// </summary>
        private void buttondisk01_click(object sender, RoutedEventArgs e)
        {

            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 1 -v > C:\PromiseApp\batch\disk01.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            // ReadAllLines throws if the command did not create the file. The view is cleared only
            // after the read succeeds, so a failed read leaves the previous details showing.
            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk01.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }

            // Deleting the dump means each click starts from a fresh file. Each drive has its own
            // file name, so no two handlers share one.
            if (File.Exists(@"C:\PromiseApp\batch\disk01.txt")) File.Delete(@"C:\PromiseApp\batch\disk01.txt");
        }

        /// <summary>
        /// Same as buttondisk01_click for drive 2, through disk02.txt; its button exists in both
        /// layouts.
        /// </summary>
        private void buttondisk02_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 2 -v > C:\PromiseApp\batch\disk02.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            // The read comes before Clear, so on failure the list keeps its previous contents.
            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk02.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk02.txt")) File.Delete(@"C:\PromiseApp\batch\disk02.txt");
        }

        /// <summary>
        /// Drive 3 details through disk03.txt, using the same redirect, read and delete steps.
        /// </summary>
        private void buttondisk03_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 3 -v > C:\PromiseApp\batch\disk03.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk03.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk03.txt")) File.Delete(@"C:\PromiseApp\batch\disk03.txt");
        }

        /// <summary>
        /// Drive 4 details through disk04.txt.
        /// </summary>
        private void buttondisk04_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 4 -v > C:\PromiseApp\batch\disk04.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk04.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk04.txt")) File.Delete(@"C:\PromiseApp\batch\disk04.txt");
        }
        /// <summary>
        /// Drive 5 details through disk05.txt; its button is in the third row of the six-drive
        /// layout and the second row of the sixteen-drive one.
        /// </summary>
        private void buttondisk05_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 5 -v > C:\PromiseApp\batch\disk05.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk05.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk05.txt")) File.Delete(@"C:\PromiseApp\batch\disk05.txt");
        }

        /// <summary>
        /// Drive 6 details through disk06.txt, the last button present in both layouts.
        /// </summary>
        private void buttondisk06_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 6 -v > C:\PromiseApp\batch\disk06.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk06.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk06.txt")) File.Delete(@"C:\PromiseApp\batch\disk06.txt");
        }

        /// <summary>
        /// Drive 7 details through disk07.txt; this handler is reachable only from the
        /// sixteen-drive layout.
        /// </summary>
        private void buttondisk07_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 7 -v > C:\PromiseApp\batch\disk07.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk07.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk07.txt")) File.Delete(@"C:\PromiseApp\batch\disk07.txt");
        }

        /// <summary>
        /// Drive 8 details through disk08.txt, sixteen-drive layout only.
        /// </summary>
        private void buttondisk08_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 8 -v > C:\PromiseApp\batch\disk08.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk08.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk08.txt")) File.Delete(@"C:\PromiseApp\batch\disk08.txt");
        }
        /// <summary>
        /// Drive 9 details through disk09.txt, the first button of the third row in the
        /// sixteen-drive layout.
        /// </summary>
        private void buttondisk09_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 9 -v > C:\PromiseApp\batch\disk09.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk09.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk09.txt")) File.Delete(@"C:\PromiseApp\batch\disk09.txt");
        }

        /// <summary>
        /// Drive 10 details through disk10.txt. The two-digit file name keeps it apart from drive
        /// 1's dump.
        /// </summary>
        private void buttondisk10_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 10 -v > C:\PromiseApp\batch\disk10.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk10.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk10.txt")) File.Delete(@"C:\PromiseApp\batch\disk10.txt");
        }

        /// <summary>
        /// Drive 11 details through disk11.txt.
        /// </summary>
        private void buttondisk11_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 11 -v > C:\PromiseApp\batch\disk11.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk11.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk11.txt")) File.Delete(@"C:\PromiseApp\batch\disk11.txt");
        }

        /// <summary>
        /// Drive 12 details through disk12.txt, the last button of the third row.
        /// </summary>
        private void buttondisk12_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 12 -v > C:\PromiseApp\batch\disk12.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk12.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk12.txt")) File.Delete(@"C:\PromiseApp\batch\disk12.txt");
        }

        /// <summary>
        /// Drive 13 details through disk13.txt, the first button of the fourth row.
        /// </summary>
        private void buttondisk13_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 13 -v > C:\PromiseApp\batch\disk13.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk13.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk13.txt")) File.Delete(@"C:\PromiseApp\batch\disk13.txt");
        }

        /// <summary>
        /// Drive 14 details through disk14.txt.
        /// </summary>
        private void buttondisk14_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 14 -v > C:\PromiseApp\batch\disk14.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk14.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk14.txt")) File.Delete(@"C:\PromiseApp\batch\disk14.txt");
        }

        /// <summary>
        /// Drive 15 details through disk15.txt.
        /// </summary>
        private void buttondisk15_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 15 -v > C:\PromiseApp\batch\disk15.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk15.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk15.txt")) File.Delete(@"C:\PromiseApp\batch\disk15.txt");
        }

        /// <summary>
        /// Drive 16 details through disk16.txt, the highest drive number any ExistedPD line can
        /// enable.
        /// </summary>
        private void buttondisk16_click(object sender, RoutedEventArgs e)
        {
            string batCommand = @"/c C:\PromiseApp\clitest\clitest -uadministrator -ppassword -C phydrv -p 16 -v > C:\PromiseApp\batch\disk16.txt";
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = batCommand;
            proc.Start();
            proc.WaitForExit();

            string[] strAry = File.ReadAllLines(@"C:\PromiseApp\batch\disk16.txt");
            diskdetailview.Items.Clear();
            foreach (string x in strAry)
            {
                diskdetailview.Items.Add(x);
            }
            if (File.Exists(@"C:\PromiseApp\batch\disk16.txt")) File.Delete(@"C:\PromiseApp\batch\disk16.txt");
        }
        
        #region [function area]
        private void RunSample01()
        {
            // Writes a fixed line to the standard output stream.
            System.Console.WriteLine("執行緒:XX");
        }
        /// <summary>
        /// Queries the WMI Win32_DiskDrive class and overwrites result on each instance, so only
        /// the Model of the last disk enumerated is printed. With no instances, result stays an
        /// empty string.
        /// </summary>
        private void button4_Click(object sender, RoutedEventArgs e)
        {
            string result = "";
            ManagementClass mc = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // The cast to string accepts a null property value and gives null, which
                // Console.WriteLine prints as an empty line.
                result = (string)mo.Properties["Model"].Value;
            }
            moc = null;
            mc = null;
            System.Console.WriteLine(result);

        }

        /// <summary>
        /// Runs on a thread-pool thread and reports one value every 50 ms. The values climb from 1
        /// to 101: after 101 is reported, progress is 101, the check resets it to 0, and the next
        /// report is 1. progress2 counts these wraps.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e){
            BackgroundWorker w = sender as BackgroundWorker;
            int progress = 0;
            int progress2 = 0;
            while (true)
            {
                
               
                if (progress > 100)
                {
                    progress = 0;
                    progress2++;
                }
                Thread.Sleep(50);
                // ReportProgress raises worker_ProgressChanged through the context captured when
                // RunWorkerAsync was called from the UI thread, which is what lets that handler
                // set progressBar1 directly.
                w.ReportProgress(progress+1);
                progress = progress + 1;
            }

        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e){

            // A reported 101 is above the default Maximum of 100; RangeBase coerces Value into the
            // Minimum to Maximum range, so the bar shows full.
            progressBar1.Value = e.ProgressPercentage;


        }
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){

            // Raised on the UI thread once DoWork returns or throws.
            this.progressBar1.Visibility = Visibility.Visible;

        }

        private void WorkMethod()
        {
            // Each call creates a new worker and new subscriptions, so a worker started by an
            // earlier call is not affected and keeps its own handlers.
            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true; 
            worker.WorkerSupportsCancellation = true; 
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged); 
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            progressBar1.Value = 0;
            // Resets the bar before starting. A fresh instance is needed because RunWorkerAsync
            // throws on a worker that is still busy.
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Writes to the console in a tight loop until another thread sets _shouldStop, then writes
        /// one final line.
        /// </summary>
        private void testtest() {
            int count=0;
            while(!_shouldStop){

                Console.WriteLine("test thread");
            }
            Console.WriteLine("test thread terminate");
        }

        

        #endregion

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            // Steps the bar from 1 to 100 with the same sleep-and-pump pattern as UpdateProgress,
            // taking at least 5 seconds (100 steps of 50 ms). Unlike UpdateProgress, it leaves the
            // bar at 100 at the end.
            progressBar1.Maximum = 100;
            for (int i = 1; i <= 100; i++)
            {
                progressBar1.Value = i;
                System.Threading.Thread.Sleep(50);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Removes gBat_path and everything in it, including result files and any extracted scripts
        /// an early return left behind.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            if (Directory.Exists(gBat_path)){
                try{
                            // The recursive flag deletes the folder's files and subfolders too.
                            // Only IOException, for example from a file still held open by another
                            // process, is caught and written to the console; other exceptions from
                            // Delete are not caught here.
                            Directory.Delete(gBat_path, true);
                }
                catch (System.IO.IOException ex){
                    Console.WriteLine(ex.Message);
                }


            }

        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
        }
        
    }
}
