using System.Windows;

namespace CustomControlExample
{
    /// <summary>
    /// Places each control of CustomControl once and shows in the title what was clicked.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // ccAM passes the value before the click, so the toggle sets the opposite.
            am.ccClick += AM => { am.AM = !AM; Title = "ccAM: " + am.AM; };
            autoScale.ScaleClick += ScaleNo => Title = "ccAutoScale: " + ScaleNo;
            plScale.ScaleClick += ScaleNo => Title = "ccPLScale: " + ScaleNo;
            pump.ccClick += (ClientHandle, IndexNo) => Title = "ccPump: " + ClientHandle + "/" + IndexNo;
        }
    }
}
