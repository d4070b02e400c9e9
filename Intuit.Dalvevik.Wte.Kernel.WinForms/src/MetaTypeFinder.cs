/*
 * Chooses which WinForms control type renders a content element by matching the element's template
 * name, field and option data against criteria read once from the WinForms configuration XML. The
 * first read of Instance builds the finder. ReadMetaTypeCriteria parses each criteria element into
 * a MetaTypeCriteria, and OrderMetaTypeCriteria sorts them so the most specific come first.
 * GetMetaType turns a CavElement into a name, field and option figures, and FindMetaType returns
 * the Type of the first sorted criterion that accepts them. Label is returned when the
 * configuration gives no criteria or nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Jalrato.Foundations.Primary.Config;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    public class MetaTypeFinder
    {
        #region Enums
        /// <summary>
        /// Values accepted by the OptionSelectionMode attribute; for criteria with options, each
        /// fixes how many selectable options IsAMatch requires: None 0, Single 1, Multiple more
        /// than 1.
        /// </summary>
        private enum SelectionOptionMode
        {
            None,
            Single,
            Multiple,
        }
        #endregion

        #region MetaTypeCriteria

        /// <summary>
        /// One parsed criteria element: the conditions an element must meet and the Type chosen
        /// when it does; CompareTo gives the order in which FindMetaType scans them.
        /// </summary>
        private class MetaTypeCriteria
        {
            #region Constants
            /// <summary>
            /// Results of the compare methods: negative puts this criterion earlier in the sorted
            /// array, positive puts it later, and zero hands the decision to the next step.
            /// </summary>
            private const int myCheckFirst                     = -1;
            private const int myCheckLater                     = 1;
            private const int myEqual                           = 0;
            #endregion

            #region Methods
            /// <summary>
            /// Compares in priority steps and stops at the first step that differs: name, presence
            /// of options, option details (only when both have options), IsField, then Order. E.g.
            /// two unnamed criteria with HasOptions true and minimum counts 3 and 1 are settled by
            /// CompareOptions, and the one needing 3 comes first.
            /// </summary>
            public int CompareTo(MetaTypeCriteria other) 
            {
                // a value
                // less than zero
                //This instance is less than obj.
                //zero
                //This instance is equal to obj.
                //greater than zero
                //This instance is greater than obj. 
                int returnVal = CompareName(other);
                if (returnVal != myEqual)
                    return returnVal;
                
                returnVal = CompareHasOptions(other);
                if (returnVal != myEqual)
                    return returnVal;

                if (myHasOptions && other.myHasOptions)
                {
                    returnVal = CompareOptions(other);
                    if (returnVal != myEqual)
                        return returnVal;
                }

                returnVal = CompareIsField(other);
                if (returnVal != myEqual)
                    return returnVal;

                return CompareOrder(other);
            }
            #endregion

            #region Properties
            /// <summary>
            /// Resolved with Type.GetType from the Type attribute; when that name does not resolve
            /// it is null, and FindMetaType then returns null for a match on this criterion.
            /// </summary>
            public Type Type
            {
                get { return myType; }
            }
            #endregion

            #region Constructor
            public MetaTypeCriteria(XPathNavigator criteriaNode)
            {
                // GetAttribute returns an empty string for a missing attribute, so every check
                // below treats missing and empty alike.
                myName = criteriaNode.GetAttribute("Name", "");
                string attributeValue;
                if (string.IsNullOrEmpty(myName) == false)
                {
                    // only fetch partial field when a name is present   
                    attributeValue = criteriaNode.GetAttribute("IsPartial", "");
                    if (string.IsNullOrEmpty(attributeValue) == false)
                    {
                        try
                        {
                            // bool.Parse accepts True or False in any letter case; any other text
                            // throws FormatException and leaves the field false.
                            myIsPartialMatchOnName = bool.Parse(attributeValue);
                        }
                        catch (FormatException)
                        {
                            // default is bool(false)
                        }
                    }
                }

                // Not checked for null: a criterion whose type name does not resolve still takes
                // part in sorting and matching.
                myType = Type.GetType(criteriaNode.GetAttribute("Type", ""));
                // Types should be fully qualified: 
                // such as System.Windows.Forms.Label
                
                attributeValue = criteriaNode.GetAttribute("HasOptions", "");
                if (string.IsNullOrEmpty(attributeValue) == false)
                {
                    try
                    {
                        myHasOptions = bool.Parse(attributeValue);
                    }
                    catch (FormatException)
                    {
                        // default is bool(false)
                    }
                }

                attributeValue = criteriaNode.GetAttribute("IsField", "");
                if (string.IsNullOrEmpty(attributeValue) == false)
                {
                    try
                    {
                        myIsField = bool.Parse(attributeValue);
                    }
                    catch (FormatException)
                    {
                        // default is bool(false)
                    }
                }

                // A missing or non-integer value keeps the default 0, which lets any option count
                // pass the minimum check.
                attributeValue = criteriaNode.GetAttribute("MinimumOptionCount", "");
                int optionCount;
                if (string.IsNullOrEmpty(attributeValue) == false && 
                    int.TryParse(attributeValue, out optionCount)) 
                {
                    myMinimumOptionCount = optionCount;
                }

                // Order only breaks ties after every other comparison; missing or invalid values
                // leave 0, and lower values sort first.
                attributeValue = criteriaNode.GetAttribute("Order", "");
                int order;
                if (string.IsNullOrEmpty(attributeValue) == false && 
                    int.TryParse(attributeValue, out order)) 
                {
                    myOrder = order;
                }

                attributeValue = criteriaNode.GetAttribute("OptionSelectionMode", "");
                // Set to None before parsing, so a bad value leaves None, which for a criterion
                // with options demands zero selectable options.
                mySelectionOptionMode = SelectionOptionMode.None;
                if (string.IsNullOrEmpty(attributeValue) == false)
                {
                    try
                    {
                        // Enum.Parse is case-sensitive here and also accepts a number; a number
                        // outside the three defined values parses without error and reaches the
                        // default branch in IsAMatch, which then checks no selection count.
                        // Unknown names throw ArgumentException, which is logged.
                        mySelectionOptionMode = (SelectionOptionMode)Enum.Parse(typeof(SelectionOptionMode), attributeValue);
                    }
                    catch (ArgumentException ex)
                    {
                        Logger.Log(ex, Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                    }
                    catch (InvalidCastException ex)
                    {
                        Logger.Log(ex, Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                    }
                }
            }
            #endregion

            #region IsAMatch Method
            /// <summary>
            /// Starts as a match and narrows it with each condition in turn, and an empty name
            /// never matches. Field and option presence must equal the criterion exactly, while the
            /// option count and selection mode are checked only for criteria with HasOptions.
            /// </summary>
            public bool IsAMatch(string name, bool hasField, bool hasOptions, int optionsCount, int selectableOptionCount)
            {
                if (string.IsNullOrEmpty(name))
                {
                    return false;
                }

                bool isAMatch = true;

                // Partial matching can only be on when Name was given, so myName is not empty
                // here; Contains is ordinal and case-sensitive.
                if (myIsPartialMatchOnName)
                {
                    isAMatch = name.Contains(myName);
                }
                else
                {
                    // An unnamed criterion leaves isAMatch true, so it accepts every non-empty
                    // name.
                    if (string.IsNullOrEmpty(myName) == false)
                    {
                        isAMatch = myName.Equals(name);
                    }
                }
                isAMatch = isAMatch && hasField == myIsField;
                isAMatch = isAMatch && hasOptions == myHasOptions;
                if (isAMatch && myHasOptions)
                {
                    // Passes when optionsCount is at least the minimum; e.g. a minimum of 3
                    // rejects an element with 2 options.
                    isAMatch = isAMatch && !(optionsCount < myMinimumOptionCount);
                }

                if (isAMatch && myHasOptions)
                {
                    // E.g. with mode Single, the value 1 that GetMetaType passes for a
                    // single-select list passes here, while the 2 passed for a multiple-select
                    // list fails.
                    switch (mySelectionOptionMode)
                    {
                        case SelectionOptionMode.None:
                            isAMatch = isAMatch && selectableOptionCount == 0;
                            break;
                        case SelectionOptionMode.Single:
                            isAMatch = isAMatch && selectableOptionCount == 1;
                            break;
                        case SelectionOptionMode.Multiple:
                            isAMatch = isAMatch && selectableOptionCount > 1;
                            break;
                        default:
                            break;
                    }
                }

                return isAMatch;
            }
            #endregion
        
            #region Compare Methods
            
            // Names that are not Partial
            // check first: All with name not null
            // Then sort by Name
            // check last: null name
            private int CompareName(MetaTypeCriteria other)
            {
                // Named criteria come before unnamed ones. Among named ones, exact names come
                // before partial ones, and two exact names sort by string.CompareTo, which is
                // culture-sensitive. Two partial names, or two unnamed criteria, tie and go on to
                // the next step.
                if (string.IsNullOrEmpty(myName) == false && string.IsNullOrEmpty(other.myName) == true)
                    return myCheckFirst;

                if (string.IsNullOrEmpty(myName) == true && string.IsNullOrEmpty(other.myName) == false)
                    return myCheckLater;
                
                if (string.IsNullOrEmpty(myName) == false && string.IsNullOrEmpty(other.myName) == false) 
                {
                    if (myIsPartialMatchOnName && other.myIsPartialMatchOnName == false)
                        return myCheckLater;

                    if (myIsPartialMatchOnName == false && other.myIsPartialMatchOnName == true)
                        return myCheckFirst;

                    if (myIsPartialMatchOnName == false && 
                        other.myIsPartialMatchOnName == false && 
                        myName.CompareTo(other.myName) != myEqual)
                        return myName.CompareTo(other.myName);
                }

                return myEqual;
            }

            // check items with HasOptions first
            private int CompareHasOptions(MetaTypeCriteria other)
            {
                if (myHasOptions && other.myHasOptions == false)
                    return myCheckFirst;

                if (myHasOptions == false && other.myHasOptions)
                    return myCheckLater;
                
                return myEqual;
            }

            // check for order of evaluation when have options:
            // 1) minimumOptionCount
            // 2) selectionMode: Single first
            private int CompareOptions(MetaTypeCriteria other)
            {
                // check first the ones that have more minimum options 
                if (myMinimumOptionCount > other.myMinimumOptionCount)
                    return myCheckFirst;

                if (myMinimumOptionCount < other.myMinimumOptionCount)
                    return myCheckLater;

                // With equal minimums a Multiple criterion sorts ahead of a Single one; None ties
                // with either, so a Single-versus-None pair goes on to CompareIsField.
                if (myMinimumOptionCount == other.myMinimumOptionCount)
                {
                    if (mySelectionOptionMode == SelectionOptionMode.Single && 
                        other.mySelectionOptionMode == SelectionOptionMode.Multiple)
                        return myCheckLater;

                    if (mySelectionOptionMode == SelectionOptionMode.Multiple && 
                        other.mySelectionOptionMode == SelectionOptionMode.Single)
                        return myCheckFirst;
                }

                return myEqual;
            }

            // check items that are Fields first
            private int CompareIsField(MetaTypeCriteria other)
            {
                if (myIsField && other.myIsField == false)
                    return myCheckFirst;

                if (myIsField == false && other.myIsField )
                    return myCheckLater;
                
                return myEqual;
            }

            // check based on evaluation order
            private int CompareOrder(MetaTypeCriteria other)
            {
                // Lower Order comes first; e.g. Order 1 is checked before Order 5 when every
                // earlier step ties.
                if (myOrder > other.myOrder)
                    return myCheckLater;

                if (myOrder < other.myOrder)
                    return myCheckFirst;

                return myEqual;
            }
        
            #endregion

            private SelectionOptionMode mySelectionOptionMode;
            private string myName;
            private bool myIsField;
            private bool myHasOptions;
            private int myMinimumOptionCount;
            private bool myIsPartialMatchOnName;

            private int myOrder;
            private Type myType;
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// The sorted criteria; this stays null when the configuration yields no criteria, and
        /// FindMetaType then returns Label.
        /// </summary>
        private MetaTypeCriteria[] myMetaTypeCriteria;
        
        /// <summary>
        /// Created on the first read of Instance, and the configuration is read only then, so later
        /// changes to it are not picked up.
        /// </summary>
        private static MetaTypeFinder myInstance;
        #endregion

        #region Constructor
        private MetaTypeFinder()
        {
            // Reads first, then sorts; the sort copies the list into myMetaTypeCriteria, the only
            // state that FindMetaType uses.
            List<MetaTypeCriteria> metaTypeCriteriaList = ReadMetaTypeCriteria();
            OrderMetaTypeCriteria(metaTypeCriteriaList);
        }
      

        #endregion


        #region Methods

        // Reads the metatype configuration xml into a list
        // If there are any problems reading the configuration, it should still return a valid instance (possibly 
        // with an empty list meaning the FindMetaType will always return a Label
        private static List<MetaTypeCriteria> ReadMetaTypeCriteria()
        {
            List<MetaTypeCriteria> metaTypeCriteriaList = new List<MetaTypeCriteria>();

            SpcfConfigurationManager configManager = SpcfConfigurationManager.Instance;
            // A missing module or a missing entry leaves the list empty without logging.
            if (configManager.HasModuleId(ConfigurationStrings.WinFormsConfigurationModuleName))
            {
                ISpcfConfiguration winFormsConfiguration = configManager.GetConfiguration(ConfigurationStrings.WinFormsConfigurationModuleName);
                if (winFormsConfiguration.ContainsKey(ConfigurationStrings.WinForms.MetaTypesEntryName))
                {
                    string xmlText = winFormsConfiguration.GetString(ConfigurationStrings.WinForms.MetaTypesEntryName);

                    XmlDocument xmlDoc = new XmlDocument();
                    // LoadXml throws on malformed XML; that case is logged and leaves the list empty.
                    try
                    {
                        xmlDoc.LoadXml(xmlText);
                    }
                    catch (XmlException ex)
                    {
                        Logger.Log(ex, Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                        return metaTypeCriteriaList;
                    }

                    // Only direct children of the document element that have the criteria element
                    // name are read; the empty namespace argument selects elements without a
                    // namespace.
                    XPathNavigator nav = xmlDoc.DocumentElement.CreateNavigator();
                    XPathNodeIterator iterator = nav.SelectChildren(ConfigurationStrings.WinForms.XmlCriteriaElementName, "");

                    while (iterator.MoveNext())
                    {
                        // Current is the iterator's own navigator and MoveNext repositions it, so
                        // each criterion gets a clone of its own.
                        metaTypeCriteriaList.Add(new MetaTypeCriteria(iterator.Current.Clone()));
                    }
                }
            }

            return metaTypeCriteriaList;
        }

        // 
        // helper static method:
        // compare 2 criteria: any null one is considered lesser
        // note: compare Criteria 1 with Critecia 2
        //
        private static int CompareMetaType(MetaTypeCriteria criteria1, MetaTypeCriteria criteria2)
        {
            // Check for null values when sorting
            if (criteria1 == null && criteria2 == null) 
                return 0;

            // Nulls would sort first, but ReadMetaTypeCriteria adds only newly built criteria, so
            // in practice every comparison reaches CompareTo.
            if (criteria1 == null && criteria2 != null) 
                return -1;

            if (criteria1 != null && criteria2 == null) 
                return 1;
                
            return (criteria1.CompareTo(criteria2));
        }

        // sort the metatype criteria in the following order:
        // first all Criteria with Name not null
        // then with Name null
        private void OrderMetaTypeCriteria(List<MetaTypeFinder.MetaTypeCriteria> metaTypeCriteriaList)
        {
            // An empty list leaves myMetaTypeCriteria null rather than an empty array.
            if (metaTypeCriteriaList.Count > 0)
            {
                myMetaTypeCriteria = new MetaTypeCriteria[metaTypeCriteriaList.Count];
                
                metaTypeCriteriaList.CopyTo(myMetaTypeCriteria);
                
                // Array.Sort is not stable, so criteria that tie on every step can end up in any
                // relative order, and the first match among them does not follow the configuration
                // order.
                Array.Sort(myMetaTypeCriteria, MetaTypeFinder.CompareMetaType);
            }            
        }
        #endregion

        #region Properties

        static MetaTypeFinder Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = new MetaTypeFinder();
                }
                return myInstance;
            }
        }
        #endregion

        #region Find MetaType method - private
        
        // Send in the following parameters: name, isField, hasOptions, optionsCount
        // locate the criteria with the lowest sort and return that MetaType
        private Type FindMetaType(string name, bool hasField, bool hasOptions, int optionsCount, int selectableOptionCount)
        {
            if (myMetaTypeCriteria == null)
            {
                return typeof(Label);
            }

            // Linear scan of the sorted array in which the first accepting criterion wins, so a
            // specific criterion placed earlier by the sort hides a general one. E.g. {Name list,
            // HasOptions, Minimum 3, Single} sorts before {Name list, HasOptions, Single}, and a
            // list element with 2 options fails the first on the count and matches the second.
            for (int i = 0; i < myMetaTypeCriteria.Length; i++)
            {
                // this loop should end as soon as it finds one entry that matches = since the list is sorted
                // assumption: the last item in the list always has a null name
                if ((myMetaTypeCriteria[i]).IsAMatch(name, hasField, hasOptions, optionsCount, selectableOptionCount))
                    return (myMetaTypeCriteria[i]).Type;
            }
            
            // Returns a generic type if a meta type cannot be found.
           return typeof(Label);
        }

        /// <summary>
        /// The template name is what criteria match on; an element that is not a CavControl keeps
        /// hasField and hasOptions false and counts of 0, so only criteria without field and
        /// options can accept it.
        /// </summary>
        public static Type GetMetaType(Intuit.Dalvevik.Wte.Kernel.ContentAggregation.CavElement cavElement)
        {
            if (cavElement == null)
            {
                Logger.Log(new ArgumentNullException("cavElement"), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return typeof(Label);
            }

            bool hasField      = false;
            bool hasOptions    = false;
            int optionsCount   = 0;
            int singleMultiple = 0; // 0 equals none, 1 = single; 2 = multiple 2 or more options

            CavControl control = cavElement as CavControl;

            if (control != null)
            {
                // True only when Field is non-null and non-empty.
                hasField = control.Field != null && control.Field.Length > 0;
                hasOptions = control.HasOptions;
                // Whenever hasOptions is true the selection value becomes 1 or 2, never 0, so only
                // Single or Multiple criteria, or an undefined mode, can accept an element with
                // options. Null Options still counts as having options, with a count of 0.
                if (hasOptions)
                {
                    
                    if (control.Options != null)
                    {
                        optionsCount = control.Options.Length;
                    }

                    // Only this exact template name, compared ordinally and case-sensitively,
                    // counts as multiple selection; every other template with options counts as
                    // single.
                    if (cavElement.TemplateName == "multipleselectlist-checked")
                    {
                        singleMultiple = 2;
                    }
                    else
                    {
                        singleMultiple = 1;
                    }
                }
            }
            
            // Instance builds the finder on first use, so the configuration is read during the
            // first call here.
            return (Instance.FindMetaType(cavElement.TemplateName, hasField, hasOptions, optionsCount, singleMultiple));
        }
        #endregion
    }
}
