/*
 * Supplies a description resolved on each read: the base-stored key and a default go to
 * Ac.Mui.Localization.GetString, and the result gets a prefix and postfix.
 */
using System.ComponentModel;

namespace DordeZa.SplitExtentions.HelperClasses
{
    public class LocalizedAttributeSplitExtensions : DescriptionAttribute
    {
        private readonly string _defaultValue;
        private readonly string _postfix;
        private readonly string _prefix;

        /// <summary>
        /// The key goes to the base as DescriptionValue, which the Description override reads back.
        /// </summary>
        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue, string prefix, string postfix)
            : base(displayNameKey)
        {
            _defaultValue = defaultValue;
            _prefix = prefix;
            _postfix = postfix;
        }


        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue) 
            : this(displayNameKey, defaultValue, "", "")
        {
        }


        /// <summary>
        /// Nothing is cached; a null prefix or postfix concatenates as empty.
        /// </summary>
        public override string Description =>
             _prefix + Ac.Mui.Localization.GetString(DescriptionValue, _defaultValue) + _postfix;

    }
}
