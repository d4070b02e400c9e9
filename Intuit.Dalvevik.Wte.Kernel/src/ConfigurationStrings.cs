namespace Intuit.Dalvevik.Wte.Kernel
{
    /// <summary>
    /// Names of the kernel's configuration modules and of their entries, as they stand in the
    /// program's configuration file.
    /// </summary>
    public static class ConfigurationStrings
    {
        /// <summary>
        /// The local adapter's module: where the content lies.
        /// </summary>
        public const string LocalAdapterConfigurationModuleName = "LocalAdapter";

        /// <summary>
        /// The logic module: persistence policies.
        /// </summary>
        public const string LogicConfigurationModuleName = "Logic";

        /// <summary>
        /// The WinForms renderer's module: stylesheet, control meta types, validation messages.
        /// </summary>
        public const string WinFormsConfigurationModuleName = "WinForms";

        /// <summary>
        /// Entries of the local adapter's module.
        /// </summary>
        public static class LocalAdapter
        {
            /// <summary>
            /// The content folder, relative to the program's folder.
            /// </summary>
            public const string CateViewContentPathEntryId = "CateViewContentPath";

            /// <summary>
            /// The content stylesheet file.
            /// </summary>
            public const string CateStyleSheetPath = "CateStyleSheetPath";

            /// <summary>
            /// The content control templates.
            /// </summary>
            public const string CateControlTemplatePath = "CateControlTemplatePath";
        }

        /// <summary>
        /// Entries of the WinForms renderer's module.
        /// </summary>
        public static class WinForms
        {
            /// <summary>
            /// How many seconds a validation message stays.
            /// </summary>
            public const string ValidationMessageDisplaySecondsEntryName = "ValidationMessageDisplaySeconds";

            /// <summary>
            /// Horizontal offset of a validation message from its control, in pixels.
            /// </summary>
            public const string ValidationMessagePixelOffsetXEntryName = "ValidationMessagePixelOffsetX";

            /// <summary>
            /// Vertical offset of a validation message from its control, in pixels.
            /// </summary>
            public const string ValidationMessagePixelOffsetYEntryName = "ValidationMessagePixelOffsetY";

            /// <summary>
            /// The control meta type rules (XML).
            /// </summary>
            public const string MetaTypesEntryName = "MetaTypes";

            /// <summary>
            /// The element of one rule in the meta type rules.
            /// </summary>
            public const string XmlCriteriaElementName = "Criteria";
        }

        /// <summary>
        /// The stylesheet entry of the WinForms renderer's module.
        /// </summary>
        public static class StyleSheet
        {
            /// <summary>
            /// The stylesheet entry; its value is the file name inside a StyleSheetFileNameElementName element.
            /// </summary>
            public const string StyleSheetEntryId = "StyleSheet";

            public const string StyleSheetFileNameElementName = "StyleSheetFileName";
        }
    }
}
