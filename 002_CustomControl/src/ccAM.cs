/*
 * Holds a boolean AM value (true by default) and raises ccClick with the current AM value when the
 * left mouse button goes down on the template's PART_Body grid. The click handler is attached only
 * in OnApplyTemplate, so no ccClick is raised before a template containing PART_Body has been
 * applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CustomControl
{
    [TemplatePart(Name = "PART_Body", Type = typeof(Grid))]
    public class ccAM : Control
    {


        public static readonly DependencyProperty AMProperty =
            DependencyProperty.Register("AM", typeof(bool), typeof(ccAM),
            new UIPropertyMetadata(true, null, null));
        public bool AM
        {
            get { return (bool)GetValue(AMProperty); }
            set { SetValue(AMProperty, value); }
        }

        public delegate void OnClickEventArgs(bool AM);
        public event OnClickEventArgs ccClick;


        static ccAM()
        {

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ccAM), new FrameworkPropertyMetadata(typeof(ccAM)));
        }

        private Grid pBody;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                // The grid is looked up again each time a template is applied, and the handler is
                // attached to whichever grid the current template supplies.
                pBody = (Grid)(this.GetTemplateChild("PART_Body"));
                pBody.MouseLeftButtonDown += pBody_MouseLeftButtonDown;
            }
            catch (System.Exception)
            {


            }
        }
        private void pBody_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no subscribers the click is simply ignored.
            if (ccClick != null)
            {
                ccClick(AM);
            }
        }
    }
}
