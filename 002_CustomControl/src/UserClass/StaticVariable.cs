/*
 * Supplies WPF binding converters that turn bound flags, alignments and numbers into pictures,
 * grid lengths, rectangles, visibility and scaled numbers. Each converter reads its
 * ConverterParameter as a string key that picks a pair or set of results, and the bound value then
 * picks one of them. Most picture branches first ask Application.Current.TryFindResource for a
 * keyed BitmapImage, so an application can replace a picture through its own resources, and
 * otherwise use the bitmap in Properties.Resources passed through BitmapToBitmapSource. The
 * converters hold no fields and keep no state between calls. Most of them answer missing or
 * wrongly typed input with a fallback value, and every ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Globalization;
using CustomControl.Properties;

namespace CustomControl.UserClass
{
    /// <summary>
    /// Multi-binding converter that picks a tank picture from two bound flags, with the parameter
    /// choosing the picture family. Unlike the other picture converters here, it reads only the
    /// pictures in Properties.Resources and never looks for an application resource.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(BitmapImage))]
    public class BoolScaleConvertImage : IMultiValueConverter
    {
        /// <summary>
        /// values[0] picks between the normal and the _Error picture, and values[1] picks between
        /// the _P and _L picture. Example: parameter "R" with values [false, true] returns
        /// RelayTank_P, and with [true, false] it returns RelayTank_L_Error.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // With a null or blank parameter the result is null and no picture is shown, which
                // differs from the RelayTank_P fallback used below.
                if (parameter != null && !string.IsNullOrWhiteSpace(parameter.ToString()))
                {
                    // Values beyond the second are ignored, and fewer than two values skip the
                    // switch entirely.
                    if (values.Count() > 1)
                    {
                        // Both entries must be boxed bools. Any other value, including null or an
                        // unset binding value, throws here and the catch returns RelayTank_P.
                        bool Fix = (bool)values[0]; bool scale = (bool)values[1];
                        // Keys are matched case-sensitively, so "r" does not reach the "R" branch
                        // and falls to the shared default branch instead.
                        switch (parameter.ToString())
                        {
                            case "R"://链斗秤塔体
                                // The outer test is on the second flag and the inner test on the
                                // first, so the error picture overrides the normal one within the
                                // _P or _L pair.
                                if (scale)
                                {
                                    if (Fix)
                                        return  Resources.RelayTank_P_Error.BitmapToBitmapSource();
                                    return  Resources.RelayTank_P.BitmapToBitmapSource();      
                                }
                                else
                                {
                                    if (Fix)
                                        return  Resources.RelayTank_L_Error.BitmapToBitmapSource();
                                    return  Resources.RelayTank_L.BitmapToBitmapSource();      
                                }
                            // "W" and every unlisted key share this branch. C# matches case labels
                            // regardless of where default appears, so "WB" and "MWB" still reach
                            // their own branch below.
                            case "W"://称重仓塔体
                            default:
                                if (scale)
                                {
                                    if (Fix)
                                        return  Resources.WeighingTank_P_Error.BitmapToBitmapSource();
                                    return  Resources.WeighingTank_P.BitmapToBitmapSource();
                                }
                                else
                                {
                                    if (Fix)
                                        return  Resources.WeighingTank_L_Error.BitmapToBitmapSource();
                                    return  Resources.WeighingTank_L.BitmapToBitmapSource();      
                                }
                            // These two keys use the pictures whose names end in 1, with the same
                            // flag layout as the branches above.
                            case "WB"://胶带秤塔体
                            case "MWB"://混料秤塔体
                                if (scale)
                                {
                                    if (Fix)
                                        return  Resources.WeighingTank_P_Error1.BitmapToBitmapSource();
                                    return  Resources.WeighingTank_P1.BitmapToBitmapSource();
                                }
                                else
                                {
                                    if (Fix)
                                        return  Resources.WeighingTank_L_Error1.BitmapToBitmapSource();
                                    return  Resources.WeighingTank_L1.BitmapToBitmapSource();
                                }
                        }
                    }
                    // Reached only when fewer than two values were supplied, because every switch
                    // branch returns.
                    return  Resources.RelayTank_P.BitmapToBitmapSource();
                }
                else
                    return null;
            }
            catch (Exception)
            {
                // A cast failure or any other exception in the branches above ends here with the
                // same picture as the short-values case.
                return  Resources.RelayTank_P.BitmapToBitmapSource();
            }
            
        }

        /// <summary>
        /// Gives nothing back for any input, so a binding through this converter can only update
        /// the picture from the flags.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

    }


    /// <summary>
    /// This multi-binding converter chooses a picture from two bound flags and a parameter key.
    /// "Blower" takes [PorL, BlowerState]: PorL picks the _P or _L picture and BlowerState the
    /// running _t one. "Rubber" takes [Conveyor, ConveyorPS]: Conveyor picks running (T) or
    /// stopped (F), and ConveyorPS true picks the M pair.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(BitmapImage))]
    public class BoolMultiConvertImage : IMultiValueConverter
    {
        /// <summary>
        /// Any parameter other than "Blower" or "Rubber", compared case-sensitively, leaves the
        /// switch without returning and drops to the empty-picture lookup below.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null parameter skips the casts, so null bound values are never unboxed on this
                // path.
                if (parameter != null && values.Count() > 1)
                {
                    // A non-bool value (for example an unset binding) throws here, and the catch
                    // then shows the empty picture.
                    bool first = (bool)values[0]; bool second = (bool)values[1];
                    // Example: "Blower" with [true, true] returns Blower_P_t; "Rubber" with
                    // [false, true] returns RubberScale_MF.
                    switch (parameter.ToString())
                    {
                        case "Blower"://风机
                            if (first)
                            {
                                if (second)
                                    return  Resources.Blower_P_t.BitmapToBitmapSource();
                                return  Resources.Blower_P.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (second)
                                    return  Resources.Blower_L_t.BitmapToBitmapSource();
                                return  Resources.Blower_L.BitmapToBitmapSource();
                            }
                        // Here the second flag is tested first, the reverse of the Blower branch,
                        // so the order of the two bindings in XAML decides which flag selects the
                        // M pair.
                        case "Rubber"://胶带秤
                            if (second)
                            {
                                if (first)
                                    return  Resources.RubberScale_MT.BitmapToBitmapSource();
                                return  Resources.RubberScale_MF.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (first)
                                    return  Resources.RubberScale_T.BitmapToBitmapSource();
                                return  Resources.RubberScale_F.BitmapToBitmapSource();
                            }
                    }
                }
                // An unknown parameter or fewer than two values shows the empty picture.
                if (Application.Current.TryFindResource("EmptyImage") != null)
                    return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                else
                    return  Resources.Empty.BitmapToBitmapSource();
            }
            catch
            {
                // Uses the same application-resource-then-built-in lookup as the normal fallback,
                // so an exception and an unknown key both show the same picture.
                if (Application.Current.TryFindResource("EmptyImage") != null)
                    return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                else
                    return  Resources.Empty.BitmapToBitmapSource();
            }
        }

        /// <summary>
        /// Returns null for any input; nothing here maps a picture back to the two flags.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Single-binding converter that maps one bool to one of two pictures, with the parameter
    /// naming the equipment or symbol. Some keys allow an application resource named after the
    /// picture to override it, while the arrow, lamp, conveyor, lock and mode keys use only the
    /// built-in bitmaps.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(BitmapImage))]
    public class BoolConvertImage : IValueConverter
    {
        /// <summary>
        /// Implemented explicitly, so the method is reached only through IValueConverter, which is
        /// how WPF bindings call it.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value returns the built-in empty bitmap straight away, without the
                // EmptyImage resource lookup used by the other empty cases.
                if (value == null) return  Resources.Empty.BitmapToBitmapSource();
                // Unboxing a value that is not a bool throws, and the catch returns the empty
                // picture.
                bool bValue = (bool)value;
                // A null or blank parameter gives the empty picture whatever the bool is.
                if (parameter != null && !string.IsNullOrWhiteSpace(parameter.ToString()))
                {
                    switch (parameter.ToString())
                    {
                        // A true value shows the _t picture and a false value the plain one. When
                        // the application defines the keyed resource, the cast means it must be a
                        // BitmapImage; any other type throws and ends in the catch.
                        case "Mixinghopper":
                            if (bValue)
                            {
                                if (Application.Current.TryFindResource("Mixinghopper_tImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("Mixinghopper_tImage");
                                else
                                    return  Resources.Mixinghopper_t.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (Application.Current.TryFindResource("MixinghopperImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("MixinghopperImage");
                                else
                                    return  Resources.Mixinghopper.BitmapToBitmapSource();
                            }
                        case "Light":
                            if (bValue)
                            {
                                if (Application.Current.TryFindResource("Light_tImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("Light_tImage");
                                else
                                    return  Resources.Light_t.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (Application.Current.TryFindResource("LightImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("LightImage");
                                else
                                    return  Resources.Light.BitmapToBitmapSource();
                            }
                        case "CoolPump":
                            if (bValue)
                            {
                                if (Application.Current.TryFindResource("CoolPump_tImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("CoolPump_tImage");
                                else
                                    return  Resources.CoolPump_t.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (Application.Current.TryFindResource("CoolPumpImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("CoolPumpImage");
                                else
                                    return  Resources.CoolPump.BitmapToBitmapSource();
                            }
                        case "Tank":
                            if (bValue)
                            {
                                if (Application.Current.TryFindResource("Tank_tImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("Tank_tImage");
                                else
                                    return  Resources.Tank_t.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (Application.Current.TryFindResource("TankImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("TankImage");
                                else
                                    return  Resources.Tank.BitmapToBitmapSource();
                            }
						// Shares the Tank_t running picture with "Tank", but false shows the empty
						// picture rather than the idle tank, so nothing is drawn while the flag is
						// off.
						case "MATank":
							if (bValue)
							{
								if (Application.Current.TryFindResource("Tank_tImage") != null)
									return (BitmapImage)Application.Current.TryFindResource("Tank_tImage");
								else
									return Resources.Tank_t.BitmapToBitmapSource();
							}
							else
							{
								if (Application.Current.TryFindResource("EmptyImage") != null)
									return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
								else
									return Resources.Empty.BitmapToBitmapSource();
							}
							// The only case where true shows the named picture and false shows
							// nothing, with no picture for the off state.
							case "SuctionPause":
                            if (bValue)
                            {
                                if (Application.Current.TryFindResource("SuctionPauseImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("SuctionPauseImage");
                                else
                                    return  Resources.SuctionPause.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (Application.Current.TryFindResource("EmptyImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                                else
                                    return Resources.Empty.BitmapToBitmapSource();
                            }

                        // Uses the valve pictures, with application resource keys valve_tImage and
                        // valveImage.
                        case "InitiateMode":
                            if (bValue)
                            {
                                if (Application.Current.TryFindResource("valve_tImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("valve_tImage");
                                else
                                    return  Resources.valve_t.BitmapToBitmapSource();
                            }
                            else
                            {
                                if (Application.Current.TryFindResource("valveImage") != null)
                                    return (BitmapImage)Application.Current.TryFindResource("valveImage");
                                else
                                    return  Resources.valve.BitmapToBitmapSource();
                            }
                        // All three keys share one pair of arrow bitmaps, Arrow8g for true and
                        // Arrow8w for false, with no resource lookup.
                        case "TB":
                        case "TMB":
                        case "TM":
                            if (bValue)
                            {
                                return  Resources.Arrow8g.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.Arrow8w.BitmapToBitmapSource();
                            }
                        // These keys carry an "im" prefix and use the arrow2 pair instead of
                        // Arrow8, with the same true/false split.
                        case "imTB":
                        case "imTMB":
                        case "imTM":
                            if (bValue)
                            {
                                return  Resources.arrow2g.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.arrow2w.BitmapToBitmapSource();
                            }
                        // Same pattern with the Arrow9 pair.
                        case "HArrows":
                            if (bValue)
                            {
                                return  Resources.Arrow9g.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.Arrow9w.BitmapToBitmapSource();
                            }
                        // The three lamp keys each switch a single colour between its _on and _off
                        // bitmap. The existing LightMQTT case below mixes two colours instead.
                        case "LightG":
                            if (bValue)
                            {
                                return  Resources.G_on.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.G_off.BitmapToBitmapSource();
                            }
                        case "LightY":
                            if (bValue)
                            {
                                return  Resources.Y_on.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.Y_off.BitmapToBitmapSource();
                            }
                        case "LightR":
                            if (bValue)
                            {
                                return  Resources.R_on.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.R_off.BitmapToBitmapSource();
                            }
                        // ccMQTTLight's lamp: green when true and red when false.
                        case "LightMQTT":
                            if (bValue)
                            {
                                return  Resources.G_on.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.R_on.BitmapToBitmapSource();
                            }
                        // Gives the same pictures as BoolMultiConvertImage's "Rubber" key when its
                        // second flag is false.
                        case "RubberConveyor":
                            if (bValue)
                            {
                                return  Resources.RubberScale_T.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.RubberScale_F.BitmapToBitmapSource();
                            }
                        // Gives the M pair, matching BoolMultiConvertImage's "Rubber" key when its
                        // second flag is true.
                        case "Conveyor":
                            if (bValue)
                            {
                                return  Resources.RubberScale_MT.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.RubberScale_MF.BitmapToBitmapSource();
                            }
                        // Inverted mapping: true shows the UnLock picture and false shows Lock.
                        case "ccTankLock":
                            if (bValue)
                            {
                                return  Resources.UnLock.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.Lock.BitmapToBitmapSource();
                            }
                        // True shows AUTO and false shows MANUAL.
                        case "AM":
                            if (bValue)
                            {
                                return  Resources.AUTO.BitmapToBitmapSource();
                            }
                            else
                            {
                                return  Resources.MANUAL.BitmapToBitmapSource();
                            }
                        // Any unlisted key, compared case-sensitively, shows the empty picture
                        // rather than throwing, so a mistyped parameter in XAML fails silently.
                        default:
                            if (Application.Current.TryFindResource("EmptyImage") != null)
                                return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                            else
                                return  Resources.Empty.BitmapToBitmapSource();
                    }
                }
                else
                {
                    // Reached when the parameter is null or blank.
                    if (Application.Current.TryFindResource("EmptyImage") != null)
                        return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                    else
                        return  Resources.Empty.BitmapToBitmapSource();
                }
            }
            catch
            {
                // Catches the non-bool cast and any failed resource cast from the branches above.
                if (Application.Current.TryFindResource("EmptyImage") != null)
                    return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                else
                    return  Resources.Empty.BitmapToBitmapSource();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// This converter places ccPLScale's arrows from PORL. The rectangles are in the 100 x 200
    /// drawing of ccPLScale's default template: with PORL true (P) each arrow stands under the
    /// middle of its tank, with false (L) at the tank's left outlet. An unknown parameter or a
    /// non-bool value gives Rect.Empty.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Rect))]
    public class BoolConvertRect : IValueConverter
    {
        /// <summary>
        /// The value is unboxed before the parameter is checked, so a null value throws at once and
        /// returns Rect.Empty whatever the key.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Null or a non-bool value throws here and is turned into Rect.Empty by the catch.
                bool bValue = (bool)value;
                if (parameter != null)
                {
                    switch (parameter.ToString())
                    {
                        // Each rectangle is 20 by 20. With true, x = 40 spans 40 to 60, centred on
                        // 50, which is half of the 100-wide drawing; with false, x = 10 spans 10
                        // to 30.
                        case "PLTMB"://到中间斗的箭头
                            if (bValue)
                                return new Rect(40, 90, 20, 20);
                            else
                                return new Rect(10, 90, 20, 20);
                        // Same horizontal choice as "PLTMB", moved down to y = 180, so the arrow
                        // spans 180 to 200 at the bottom edge of the 200-high drawing.
                        case "PLTM"://到密炼机的箭头
                            if (bValue)
                                return new Rect(40, 180, 20, 20);
                            else
                                return new Rect(10, 180, 20, 20);
                    }
                }
                // Reached for a null parameter or any key other than the two above.
                return Rect.Empty;
            }
            catch
            {
                return Rect.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Maps a bool to a grid row or column size, with the parameter choosing which proportion a
    /// true value gets. Every false, null or unknown input gives zero star, which collapses the row
    /// or column.
    /// </summary>
    public class BoolMiddleConvertGridLength : IValueConverter
    {
        /// <summary>
        /// Star sizes share the remaining space in proportion. Example: if one column uses "M" and
        /// another "AL" and both flags are true, they get 1 and 2 parts, so one third and two
        /// thirds of the space.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The parameter is checked before the value, so a blank parameter gives zero even
                // when the value is true.
                if (parameter != null && !string.IsNullOrWhiteSpace(parameter.ToString()))
                {
                    // A null value gives zero star before the unboxing, so an unset source does
                    // not reach the catch.
                    if (value == null) return new GridLength(0, GridUnitType.Star);
                    bool bValue = (bool)value;
                    switch (parameter.ToString())
                    {
                        // True gives one share of the star space.
                        case "M":
                            {
                                if (bValue)
                                    return new GridLength(1, GridUnitType.Star);
                                else
                                    return new GridLength(0, GridUnitType.Star);
                            }
                        // Both results are zero width, one as pixels and one as star, so this key
                        // collapses the row or column whatever the flag is.
                        case "AR":
                            {
                                if (bValue)
                                    return new GridLength(0, GridUnitType.Pixel);
                                else
                                    return new GridLength(0, GridUnitType.Star);
                            }

                        // True gives two shares, twice an "M" row or column in the same grid.
                        case "AL":
                            {
                                if (bValue)
                                    return new GridLength(2, GridUnitType.Star);
                                else
                                    return new GridLength(0, GridUnitType.Star);
                            }
                        // Unknown keys, compared case-sensitively, give zero star.
                        default:
                            return new GridLength(0, GridUnitType.Star);
                    }
                }
                else
                    return new GridLength(0, GridUnitType.Star);
            }
            catch
            {
                return new GridLength(0, GridUnitType.Star);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }


    /// <summary>
    /// Shows an element when the bound bool equals the bool in the parameter, so the parameter
    /// "False" inverts the usual mapping. Missing, blank or unparsable input collapses the element.
    /// </summary>
    public class BoolConvertVisibility : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // All four tests must pass; a null or blank value or parameter gives Collapsed
                // without any parsing.
                if (parameter != null && value != null && !string.IsNullOrWhiteSpace(value.ToString()) && !string.IsNullOrWhiteSpace(parameter.ToString()))
                {
                    // Because the interface method is implemented explicitly, the simple name
                    // Convert here refers to System.Convert. A string parameter must read "True"
                    // or "False", in any letter case; anything else throws FormatException and the
                    // catch returns Collapsed.
                    bool bValue = (bool)value; bool param = Convert.ToBoolean(parameter);
                    // Example: value true with parameter "True" gives Visible, value true with
                    // "False" gives Collapsed, and value false with "False" gives Visible.
                    if (bValue)
                    {
                        if (param)
                            return Visibility.Visible;
                        else
                            return Visibility.Collapsed;
                    }
                    else
                    { 
                        if (param)
                            return Visibility.Collapsed;
                        else
                            return Visibility.Visible;
                    }
                }
                else
                    return Visibility.Collapsed;
            }
            catch
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Multiplies a bound number by a factor given as the converter parameter. Example: value 200
    /// with parameter "0.5" gives 100.
    /// </summary>
    public class DoubleConvertDouble : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
				if (parameter != null && value != null && !string.IsNullOrWhiteSpace(value.ToString()) && !string.IsNullOrWhiteSpace(parameter.ToString()))
					return Convert.ToDouble(value) * Convert.ToDouble(parameter);
				else
					return 1;
            }
            catch
            {
                // An unparsable value or parameter gives 1, the same result as a missing one.
                return 1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Maps a bool to the pressed or released manual-button picture, letting the application
    /// resources ManualButtonTImage and ManualButtonFImage override the built-in bitmaps. The
    /// parameter is not read.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(BitmapImage))]
    public class ManualBoolConvertImage : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Looks up the resource keyed "Empty", not "EmptyImage"; when no such resource
                // exists the lookup gives null and the converter returns null.
                if (value == null) return (BitmapImage)Application.Current.TryFindResource("Empty");

                // A non-bool value throws here and the catch returns null, so no picture is shown.
                bool bValue = (bool)value;
                if (bValue)
                {
                    if (Application.Current.TryFindResource("ManualButtonTImage") != null)
                        return (BitmapImage)Application.Current.TryFindResource("ManualButtonTImage");
                    else
                        return  Resources.ManualButtonT.BitmapToBitmapSource();
                }
                else
                {
                    if (Application.Current.TryFindResource("ManualButtonFImage") != null)
                        return (BitmapImage)Application.Current.TryFindResource("ManualButtonFImage");
                    else
                        return  Resources.ManualButtonF.BitmapToBitmapSource();
                }
            }
            catch
            {
                // Unlike the other picture converters, a failure here gives null instead of an
                // empty picture.
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Picks a connector picture from the bound VerticalAlignment and the parameter, which names a
    /// second position with a capitalised key: "Center", "Top" or "Bottom". Combinations it does
    /// not handle, including Stretch, show the empty picture.
    /// </summary>
    public class VerticalConvertImage : IValueConverter
    {
        /// <summary>
        /// A value that cannot be unboxed as a VerticalAlignment, such as a string, throws and ends
        /// in the catch with the empty picture.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value returns the built-in empty bitmap without looking for an
                // application resource.
                if (value == null) return  Resources.Empty.BitmapToBitmapSource();

                // The parameter is compared case-sensitively, so the lower-case keys used by
                // HorizontalConvertImage fall to the default branches here.
                switch ((VerticalAlignment)value)
                {
                    // Center with "Center" gives the leftCenter picture, and Center with "Top" or
                    // "Bottom" gives the vertical picture.
                    case VerticalAlignment.Center:
                        if (parameter != null)
                        {
                            switch (parameter.ToString())
                            {
                                case "Center":
                                    if (Application.Current.TryFindResource("leftCenterImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("leftCenterImage");
                                    else
                                        return  Resources.leftCenter.BitmapToBitmapSource();
                                // Both keys share the vertical picture.
                                case "Top":
                                case "Bottom":
                                    if (Application.Current.TryFindResource("verticalImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("verticalImage");
                                    else
                                        return  Resources.vertical.BitmapToBitmapSource();
                                default:
                                    if (Application.Current.TryFindResource("EmptyImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                                    else
                                        return  Resources.Empty.BitmapToBitmapSource();
                            }
                        }
                        else
                        {
                            // With no parameter this branch returns a new BitmapImage with no
                            // source rather than the empty picture used by the Top and Bottom
                            // branches.
                            return new BitmapImage();
                        }
                    // Top with "Center" gives leftTop and Top with "Bottom" gives vertical; Top
                    // with "Top" gives the empty picture.
                    case VerticalAlignment.Top:
                        if (parameter != null)
                        {
                            switch (parameter.ToString())
                            {
                                case "Center":
                                    if (Application.Current.TryFindResource("leftTopImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("leftTopImage");
                                    else
                                        return  Resources.leftTop.BitmapToBitmapSource();
                                // Opposite ends share the same vertical picture, and the Bottom
                                // branch below maps "Top" to it as well.
                                case "Bottom":
                                    if (Application.Current.TryFindResource("verticalImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("verticalImage");
                                    else
                                        return  Resources.vertical.BitmapToBitmapSource();
                                // Covers the same-position pair, Top with "Top", and any unknown
                                // key.
                                default:
                                    if (Application.Current.TryFindResource("EmptyImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                                    else
                                        return  Resources.Empty.BitmapToBitmapSource();
                            }
                        }
                        else
                        {
                            if (Application.Current.TryFindResource("EmptyImage") != null)
                                return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                            else
                                return  Resources.Empty.BitmapToBitmapSource();
                        }
                    // Mirror of the Top branch: "Center" gives leftBottom, "Top" gives vertical,
                    // and anything else gives the empty picture.
                    case VerticalAlignment.Bottom:
                        if (parameter != null)
                        {
                            switch (parameter.ToString())
                            {
                                case "Center":
                                    if (Application.Current.TryFindResource("leftBottomImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("leftBottomImage");
                                    else
                                        return  Resources.leftBottom.BitmapToBitmapSource();
                                // Bottom with "Top" shares the vertical picture with Top and
                                // "Bottom".
                                case "Top":
                                    if (Application.Current.TryFindResource("verticalImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("verticalImage");
                                    else
                                        return  Resources.vertical.BitmapToBitmapSource();
                                default:
                                    if (Application.Current.TryFindResource("EmptyImage") != null)
                                        return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                                    else
                                        return  Resources.Empty.BitmapToBitmapSource();
                            }
                        }
                        else
                        { 
                            if (Application.Current.TryFindResource("EmptyImage") != null)
                                return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                            else
                                return  Resources.Empty.BitmapToBitmapSource();
                        }
                    // Stretch ignores the parameter and shows the empty picture.
                    case VerticalAlignment.Stretch:
                        if (Application.Current.TryFindResource("EmptyImage") != null)
                            return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                        else
                            return  Resources.Empty.BitmapToBitmapSource();
                    default:
                        if (Application.Current.TryFindResource("EmptyImage") != null)
                            return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                        else
                            return  Resources.Empty.BitmapToBitmapSource();
                }
            }
            catch
            {
                if (Application.Current.TryFindResource("EmptyImage") != null)
                    return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                else
                    return  Resources.Empty.BitmapToBitmapSource();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Horizontal counterpart of VerticalConvertImage: it picks a connector picture from the bound
    /// HorizontalAlignment and a lower-case parameter key, "center", "left" or "right".
    /// Combinations it does not handle show the empty picture.
    /// </summary>
    public class HorizontalConvertImage : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
				if (value == null) return Resources.Empty.BitmapToBitmapSource();

				// A value that cannot be unboxed as a HorizontalAlignment throws, and the catch
				// returns the empty picture.
				switch ((HorizontalAlignment)value)
				{
					case HorizontalAlignment.Center:
						if (parameter != null)
						{
							switch (parameter.ToString())
							{
								// Center with "center" gives Bottomcenter, and Center with "left"
								// or "right" gives the across picture.
								case "center":
									if (Application.Current.TryFindResource("BottomcenterImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("BottomcenterImage");
									else
										return Resources.Bottomcenter.BitmapToBitmapSource();
								case "left":
								case "right":
									if (Application.Current.TryFindResource("acrossImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("acrossImage");
									else
										return Resources.across.BitmapToBitmapSource();
								default:
									if (Application.Current.TryFindResource("EmptyImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
									else
										return Resources.Empty.BitmapToBitmapSource();
							}
						}
						else
						{
							if (Application.Current.TryFindResource("EmptyImage") != null)
								return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
							else
								return Resources.Empty.BitmapToBitmapSource();
						}
					// With a Left value, "center" gives the rightBottom picture, which reverses
					// the direction of the leftBottom picture chosen for a Right value.
					case HorizontalAlignment.Left:
						if (parameter != null)
						{
							switch (parameter.ToString())
							{
								case "center":
									if (Application.Current.TryFindResource("rightBottomImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("rightBottomImage");
									else
										return Resources.rightBottom.BitmapToBitmapSource();
								// Left with "left" gives across; Left with "right" falls to the
								// default and shows the empty picture.
								case "left":
									if (Application.Current.TryFindResource("acrossImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("acrossImage");
									else
										return Resources.across.BitmapToBitmapSource();
								// Keys are compared case-sensitively, so "Center" with a capital
								// letter lands here and shows the empty picture.
								default:
									if (Application.Current.TryFindResource("EmptyImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
									else
										return Resources.Empty.BitmapToBitmapSource();
							}
						}
						else
						{
							// A null parameter with Left returns a new BitmapImage with no source,
							// unlike the Center branch, which returns the empty picture.
							return new BitmapImage();
						}
					// With a Right value, "center" gives leftBottom and "right" gives across.
					case HorizontalAlignment.Right:
						if (parameter != null)
						{
							switch (parameter.ToString())
							{
								case "center":
									if (Application.Current.TryFindResource("leftBottomImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("leftBottomImage");
									else
										return Resources.leftBottom.BitmapToBitmapSource();
								// This branch returns the built-in across bitmap directly, so an
								// acrossImage application resource replaces the picture for Center
								// and Left but not for Right.
								case "right":
									return Resources.across.BitmapToBitmapSource();
								default:
									if (Application.Current.TryFindResource("EmptyImage") != null)
										return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
									else
										return Resources.Empty.BitmapToBitmapSource();
							}
						}
						else
						{
							// A null parameter with Right returns the built-in empty bitmap
							// without the EmptyImage resource lookup.
							return Resources.Empty.BitmapToBitmapSource();
						}
					// Both tests in this branch check the same EmptyImage key, so Stretch ends
					// with either that resource or the built-in empty bitmap, whatever the
					// parameter.
					case HorizontalAlignment.Stretch:
						if (Application.Current.TryFindResource("EmptyImage") != null)
							return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
						else
							if (Application.Current.TryFindResource("EmptyImage") != null)
								return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
							else
								return Resources.Empty.BitmapToBitmapSource();
					default:
						if (Application.Current.TryFindResource("EmptyImage") != null)
							return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
						else
							return Resources.Empty.BitmapToBitmapSource();
				}
			}
            catch
            {
                if (Application.Current.TryFindResource("EmptyImage") != null)
                    return (BitmapImage)Application.Current.TryFindResource("EmptyImage");
                else
                    return  Resources.Empty.BitmapToBitmapSource();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
