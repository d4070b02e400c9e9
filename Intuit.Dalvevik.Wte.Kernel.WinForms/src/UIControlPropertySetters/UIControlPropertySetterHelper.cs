namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Reflection;
  using ContentAlignment = System.Drawing.ContentAlignment;
  using System.Windows.Forms;
  using System.Windows.Forms.VisualStyles;
  using Infragistics.Win.UltraWinListView;
  using Intuit.Dalvevik.Map;
  using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
  using Intuit.Dalvevik.Wte.Kernel.Resource;
  using Intuit.Jalrato.Foundations.Primary.Logging;

  #endregion

  /// <summary>
  /// Contains a bunch of useful helper methods for setting properties.
  /// </summary>
  public static class UIControlPropertySetterHelper
  {
    #region CursorMap

    /// <summary>
    /// Set once and never reset, so the map is built a single time per process; InitCursorMap
    /// checks this flag before touching myCursorMap.
    /// </summary>
    private static bool myCursorMapInitialized;
    /// <summary>
    /// Keys are matched with the default ordinal, case-sensitive comparer, so "hand" does not find
    /// the Hand cursor.
    /// </summary>
    private static Dictionary<string, Cursor> myCursorMap;

    /// <summary>
    /// Initializes the cursor map.
    /// </summary>
    private static void InitCursorMap()
    {
      // The check and the set below are not locked, so two threads entering together could both
      // build the map; callers are expected to be on the UI thread.
      if (myCursorMapInitialized)
      {
        return;
      }

      // The flag is raised before the map is filled, so if an Add threw, later calls would skip
      // initialization and find a partial or null map.
      myCursorMapInitialized = true;

      myCursorMap = new Dictionary<string, Cursor>();

      myCursorMap.Add("AppStarting", Cursors.AppStarting);
      myCursorMap.Add("Arrow", Cursors.Arrow);
      myCursorMap.Add("Cross", Cursors.Cross);
      myCursorMap.Add("Default", Cursors.Default);
      myCursorMap.Add("Hand", Cursors.Hand);
      myCursorMap.Add("Help", Cursors.Help);
      myCursorMap.Add("HSplit", Cursors.HSplit);
      myCursorMap.Add("IBeam", Cursors.IBeam);
      myCursorMap.Add("No", Cursors.No);
      myCursorMap.Add("NoMove2D", Cursors.NoMove2D);
      myCursorMap.Add("NoMoveHoriz", Cursors.NoMoveHoriz);
      myCursorMap.Add("NoMoveVert", Cursors.NoMoveVert);
      myCursorMap.Add("PanEast", Cursors.PanEast);
      myCursorMap.Add("PanNE", Cursors.PanNE);
      myCursorMap.Add("PanNorth", Cursors.PanNorth);
      myCursorMap.Add("PanNW", Cursors.PanNW);
      myCursorMap.Add("PanSE", Cursors.PanSE);
      myCursorMap.Add("PanSouth", Cursors.PanSouth);
      myCursorMap.Add("PanSW", Cursors.PanSW);
      myCursorMap.Add("PanWest", Cursors.PanWest);
      myCursorMap.Add("SizeAll", Cursors.SizeAll);
      myCursorMap.Add("SizeNESW", Cursors.SizeNESW);
      myCursorMap.Add("SizeNS", Cursors.SizeNS);
      myCursorMap.Add("SizeNWSE", Cursors.SizeNWSE);
      myCursorMap.Add("SizeWE", Cursors.SizeWE);
      myCursorMap.Add("UpArrow", Cursors.UpArrow);
      myCursorMap.Add("VSplit", Cursors.VSplit);
      myCursorMap.Add("WaitCursor", Cursors.WaitCursor);
    }

    #endregion

    /// <summary>
    /// Sets the specified property of the given Control to the new value.
    /// </summary>
    /// <param name="control">The Control whose property to set.</param>
    /// <param name="propertyName">The name of the property to set.</param>
    /// <param name="value">The value to set it to.</param>
    public static void SetProperty(Control control, string propertyName, object value)
    {
      // A null control is logged and ignored rather than thrown, so a bad element leaves the rest
      // of the form building.
      if (control == null)
      {
        Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
        return;
      }

      // An empty property name is a silent no-op, so optional attributes can be passed straight
      // through.
      if (String.IsNullOrEmpty(propertyName))
      {
        return;
      }

      try
      {
        // The lookup is by exact, case-sensitive name on the runtime type, so a property declared
        // only on a derived control is still found.
        PropertyInfo info = control.GetType().GetProperty(propertyName);
        // An unknown property name is ignored without logging.
        if (info == null)
        {
          return;
        }

        // Every failure of the reflective set below, including a wrong value type or an exception
        // thrown by the setter itself, is swallowed, so a bad value leaves the property unchanged.
        info.SetValue(control, value, null);
      }
      catch (AmbiguousMatchException)
      {
      }
      catch (ArgumentException)
      {
      }
      catch (TargetException)
      {
      }
      catch (TargetParameterCountException)
      {
      }
      catch (MethodAccessException)
      {
      }
      catch (NullReferenceException)
      {
      }
      catch (TargetInvocationException)
      {
      }
    }

    /// <summary>
    /// Parses a bool out of the value and sets the specified property of the given Control to the new value.
    /// Only attempts to set the property (through SetProperty) if the bool parses successfully and the propertyName
    /// is non-null/non-empty. Otherwise, it just returns. This is intended to be used for parsing String attributes
    /// into something more concrete.
    /// </summary>
    /// <param name="control">The Control whose property to set.</param>
    /// <param name="propertyName">The name of the property to set.</param>
    /// <param name="value">The value to parse and set it to.</param>
    public static void SetBool(Control control, string propertyName, string value)
    {
      // Empty input or name returns early; a text that is not "true" or "false" (any case,
      // surrounding white space allowed) raises FormatException, which is swallowed.
      if (String.IsNullOrEmpty(value) || String.IsNullOrEmpty(propertyName))
      {
        return;
      }

      try
      {
        SetProperty(control, propertyName, Boolean.Parse(value));
      }
      catch (FormatException)
      {
      }
    }

    /// <summary>
    /// Parses an int out of the value and sets the specified property of the given Control to the new value.
    /// Only attempts to set the property (through SetProperty) if the int parses successfully and the propertyName
    /// is non-null/non-empty. Otherwise, it just returns. This is intended to be used for parsing String attributes
    /// into something more concrete.
    /// </summary>
    /// <param name="control">The Control whose property to set.</param>
    /// <param name="propertyName">The name of the property to set.</param>
    /// <param name="value">The value to parse and set it to.</param>
    public static void SetInt(Control control, string propertyName, string value)
    {
      // Only non-numeric text and values outside the Int32 range are filtered here; an empty
      // property name is left to SetProperty to ignore.
      if (String.IsNullOrEmpty(value))
      {
        return;
      }

      int intValue;
      // TryParse uses the current culture, so group separators or signs follow the user's locale.
      if (Int32.TryParse(value, out intValue))
      {
        SetProperty(control, propertyName, intValue);
      }
    }

    /// <summary>
    /// Attempts to set a color based on the name passed in. Set operation is done on an out parameter.
    /// </summary>
    /// <param name="toSet">An out parameter indicating the color to set.</param>
    /// <param name="knownColorName">The name of the color in the known color set.</param>
    /// <returns>True if the set operation is successful and the color is set, false otherwise.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
    public static bool TrySetColor(out Color toSet, string knownColorName)
    {
      if (!String.IsNullOrEmpty(knownColorName))
      {
        // FromName never fails; for an unknown name it returns a colour with that name but
        // IsKnownColor false, which is why the check below is needed.
        Color color = Color.FromName(knownColorName);
        if (color.IsKnownColor)
        {
          toSet = color;
          return true;
        }

        // Logged only when a non-empty name was given; an empty name returns false quietly.
        Logger.Log(new ArgumentOutOfRangeException("knownColorName", "Failed to find a known color by that name"));
      }

      // Color.Empty on failure, so callers must test the return value before using toSet.
      toSet = Color.Empty;
      return false;
    }

    /// <summary>
    /// Attempts to set an image. Set operation is done on an out parameter.
    /// </summary>
    /// <param name="toSet">An out parameter indicating the image to set.</param>
    /// <param name="resourceFinder">The resource finder to use to find the image resource.</param>
    /// <returns>True if the set operation is successful and the image is set, false otherwise.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
    public static bool TrySetImage(out Image toSet, string imageFilename, IResourceFinder resourceFinder)
    {
      // Unlike the other helpers, a missing finder throws instead of logging.
      if (resourceFinder == null)
      {
        throw new ArgumentNullException("resourceFinder");
      }

      if (!String.IsNullOrEmpty(imageFilename))
      {
        // toSet is assigned here and also reset below, so a null result still reports false.
        toSet = resourceFinder.FindImage(imageFilename);
        if (toSet != null)
        {
          return true;
        }
      }

      toSet = null;
      return false;
    }

    /// <summary>
    /// Takes a CavControl and calculates the ContentAlignment based on its vertical alignment and
    /// horizontal alignment values. Then calls SetProperty to set the property specified by property name
    /// to that value.
    /// </summary>
    /// <param name="control">The Control whose property to set.</param>
    /// <param name="propertyName">The name of the property to set.</param>
    /// <param name="cavControl">The CavControl whose horizontal and vertical alignments will be used to
    /// calculate the ContentAlignment.</param>
    public static void SetContentAlignment(Control control, string propertyName, CavControl cavControl)
    {
      if (cavControl == null)
      {
        Logger.Log(new ArgumentNullException("cavControl"), SpcfLevel.All);
        return;
      }

      // MiddleCenter is kept unless both alignments are given; one alone is ignored.
      ContentAlignment alignment = ContentAlignment.MiddleCenter;

      if (!String.IsNullOrEmpty(cavControl.HorizontalAlignment)
        && !String.IsNullOrEmpty(cavControl.VerticalAlignment))
      {
        // If vertical alignment is "MIDDLE" or "TOP", change from the default value
        VerticalAlignment vertAlignToUse = VerticalAlignment.Bottom;
        // Comparisons use the current culture ignoring case, so results can vary under cultures
        // with unusual casing rules.
        if (cavControl.VerticalAlignment.Equals("MIDDLE", StringComparison.CurrentCultureIgnoreCase))
        {
          vertAlignToUse = VerticalAlignment.Center;
        }
        else if (cavControl.VerticalAlignment.Equals("TOP", StringComparison.CurrentCultureIgnoreCase))
        {
          vertAlignToUse = VerticalAlignment.Top;
        }

        // If horizontal alignment is "LEFT" or "RIGHT", change from the default value.
        if (cavControl.HorizontalAlignment.Equals("LEFT", StringComparison.CurrentCultureIgnoreCase))
        {
          switch (vertAlignToUse)
          {
            case VerticalAlignment.Top:
              alignment = ContentAlignment.TopLeft;
              break;
            case VerticalAlignment.Center:
              alignment = ContentAlignment.MiddleLeft;
              break;
            default:
              alignment = ContentAlignment.BottomLeft;
              break;
          }
        }
        else if (cavControl.HorizontalAlignment.Equals("RIGHT", StringComparison.CurrentCultureIgnoreCase))
        {
          switch (vertAlignToUse)
          {
            case VerticalAlignment.Top:
              alignment = ContentAlignment.TopRight;
              break;
            case VerticalAlignment.Center:
              alignment = ContentAlignment.MiddleRight;
              break;
            default:
              alignment = ContentAlignment.BottomRight;
              break;
          }
        }
        else
        {
          switch (vertAlignToUse)
          {
            case VerticalAlignment.Top:
              alignment = ContentAlignment.TopCenter;
              break;
            case VerticalAlignment.Center:
              alignment = ContentAlignment.MiddleCenter;
              break;
            default:
              alignment = ContentAlignment.BottomCenter;
              break;
          }
        }
      }

      // The property name must take a ContentAlignment, otherwise SetProperty swallows the type
      // mismatch.
      SetProperty(control, propertyName, alignment);
    }

    /// <summary>
    /// Attempts to set a cursor based on the name passed in. Set operation is done on an out parameter.
    /// </summary>
    /// <param name="toSet">An out parameter indicating the cursor to set.</param>
    /// <param name="cursorName">The name of the cursor.</param>
    /// <returns>True if the set operation is successful and the cursor is set, false otherwise.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
    public static bool TrySetCursor(out Cursor toSet, string cursorName)
    {
      // Builds the map on first use; every public cursor lookup must go through here first.
      InitCursorMap();

      // ContainsKey would throw on null, which the emptiness test prevents.
      if (!String.IsNullOrEmpty(cursorName) && myCursorMap.ContainsKey(cursorName))
      {
        toSet = myCursorMap[cursorName];
        return true;
      }

      toSet = null;
      return false;
    }

    /// <summary>
    /// Parses an enum out of the value and sets the specified property of the given Control to the new value.
    /// Will only set if value represents a valid value of the specified enumType. Only attempts to set the
    /// property (through SetProperty) if the enum parses successfully and the value is non-null/non-empty.
    /// Otherwise, it just returns. This is intended to be used for parsing String attributes into something
    /// more concrete.
    /// </summary>
    /// <param name="control">The Control whose property to set.</param>
    /// <param name="propertyName">The name of the property to set.</param>
    /// <param name="value">The value to parse and set it to.</param>
    public static void SetEnum(Control control, string propertyName, Type enumType, string value)
    {
      // An empty value returns early; a null enumType or an undefined name throws
      // ArgumentException, which is swallowed below.
      if (String.IsNullOrEmpty(value))
      {
        return;
      }

      try
      {
        // Enum.Parse is case-sensitive here and also accepts numeric text and comma-separated flag
        // lists.
        SetProperty(control, propertyName, Enum.Parse(enumType, value));
      }
      catch (ArgumentException)
      {
      }
    }

    /// <summary>
    /// Attempts to set an enum based on the name passed in. Set operation
    /// is done on an out parameter.
    /// </summary>
    /// <typeparam name="T">A type declaration that must be an Enum type.</typeparam>
    /// <param name="toSet">An out parameter indicating the enum to set.</param>
    /// <param name="enumValue">The string name of the enum to set.</param>
    /// <returns>True if the set operation is successful and the enum is set, false otherwise.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
    public static bool TrySetEnum<T>(out T toSet, string enumValue)
    {
      // IsDefined requires an exact, case-sensitive member name, so numeric text and flag
      // combinations are rejected; T that is not an enum makes IsDefined throw.
      if (!String.IsNullOrEmpty(enumValue) && Enum.IsDefined(typeof(T), enumValue))
      {
        toSet = (T)Enum.Parse(typeof(T), enumValue);
        return true;
      }

      toSet = default(T);
      return false;
    }
  }
}
