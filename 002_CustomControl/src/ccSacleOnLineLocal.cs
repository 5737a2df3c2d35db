/*
 * Carries three values for its template to display: a boolean Control flag, false by default, and
 * two text properties, Local and OnLine, each with its own default label. The class adds no logic
 * and declares no template parts, so how the flag selects or styles the texts is decided entirely
 * by the template found through the default style key.
 */
namespace CustomControl
{
    using System.Windows;
    using System.Windows.Controls;

    public class ccSacleOnLineLocal : Control
    {
        public static readonly DependencyProperty ControlProperty;
        public static readonly DependencyProperty LocalProperty;
        public static readonly DependencyProperty OnLineProperty;

        static ccSacleOnLineLocal()
        {
            ControlProperty = DependencyProperty.Register("Control", typeof(bool), typeof(ccSacleOnLineLocal), new UIPropertyMetadata(false));
            // A host can replace either label on each instance; the default string applies only
            // where no value is set.
            LocalProperty = DependencyProperty.Register("Local", typeof(string), typeof(ccSacleOnLineLocal), new UIPropertyMetadata("本地"));
            OnLineProperty = DependencyProperty.Register("OnLine", typeof(string), typeof(ccSacleOnLineLocal), new UIPropertyMetadata("远端"));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ccSacleOnLineLocal), new FrameworkPropertyMetadata(typeof(ccSacleOnLineLocal)));
        }

        public bool Control
        {
            get {
                return (bool)GetValue(ControlProperty);
            }
            set {
                SetValue(ControlProperty, value);
            }
        }

        public string Local
        {
            get {
                return (string)GetValue(LocalProperty);
            }
            set {
                SetValue(LocalProperty, value);
            }
        }

        public string OnLine
        {
            get {
                return (string)GetValue(OnLineProperty);
            }
            set {
                SetValue(OnLineProperty, value);
            }
        }
    }
}
