// Stand-in: shared enumerations of the Infragistics.Win namespace, written from the project's callers
// (005 designers, 010, 013, 015). Each holds the members the callers name, plus a Default member where a
// property needs a starting value. No name here may repeat a System.Windows.Forms type name.
using System;

namespace Infragistics.Win
{
    /// <summary>
    /// A boolean that can also be left at the control's default.
    /// </summary>
    public enum DefaultableBoolean
    {
        Default,
        False,
        True
    }

    /// <summary>
    /// How an appearance fills its background between BackColor and BackColor2. Only Vertical has a
    /// name in the callers; any other non-default value (013 casts 23) is drawn as a vertical blend.
    /// </summary>
    public enum GradientStyle
    {
        Default,
        Vertical
    }

    /// <summary>
    /// How text that does not fit is cut off.
    /// </summary>
    public enum TextTrimming
    {
        Default,
        EllipsisWord
    }

    /// <summary>
    /// The border drawn around an editor or list.
    /// </summary>
    public enum UIElementBorderStyle
    {
        Default,
        None,
        Solid,
        Rounded4Thick
    }

    /// <summary>
    /// The look of a button: the borderless styles draw no frame, the others a rounded one.
    /// </summary>
    public enum UIElementButtonStyle
    {
        Default,
        Borderless,
        FlatBorderless,
        Office2007RibbonButton,
        WindowsVistaButton
    }

    /// <summary>
    /// How Appearance.ImageBackground is drawn: Default draws it at its own size, centred.
    /// </summary>
    public enum ImageBackgroundStyle
    {
        Default,
        Stretched
    }
}
