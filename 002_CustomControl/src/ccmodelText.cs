/*
 * Defines a templated WPF control that holds an automatic/manual state flag and the two captions
 * the template can show for it, with no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace CustomControl
{
	/// <summary>
	/// 模式框
	/// </summary>
    public class ccmodelText : Control
   {
		#region Properties
		/// <summary>
		/// Defaults to true. The captions default to the Chinese words for manual and automatic.
		/// </summary>
		public static readonly DependencyProperty AMStateProperty =
			DependencyProperty.Register("AMState", typeof(bool), typeof(ccmodelText), new UIPropertyMetadata(true));
		public static readonly DependencyProperty ManualContentProperty =
		   DependencyProperty.Register("ManualContent", typeof(string), typeof(ccmodelText), new UIPropertyMetadata("手动"));

		/// <summary>
		/// Bindings and XAML use the registered name AutoCoent, which the CLR wrapper below
		/// matches; the field name plays no part in that lookup.
		/// </summary>
		public static readonly DependencyProperty AutCoentContentProperty =
		   DependencyProperty.Register("AutoCoent", typeof(string), typeof(ccmodelText), new UIPropertyMetadata("自动"));


		#endregion

		static ccmodelText() //static构造函数，只执行一次，初始化静态成员变量，静态成员方法等
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ccmodelText), new FrameworkPropertyMetadata(typeof(ccmodelText)));
		}

		#region DependencyProperty

		public bool AMState
		{
			get { return (bool)GetValue(AMStateProperty); }
			set { SetValue(AMStateProperty, value); }

		}
	   public string ManualContent
		{
			get { return (string)GetValue(ManualContentProperty); }
			set { SetValue(ManualContentProperty, value); }

		}
		
		public string AutoCoent
		{
			get { return (string)GetValue(AutCoentContentProperty); }
			set { SetValue(AutCoentContentProperty, value); }
		}


		#endregion
	}
}
