/*
 * Turns one PartsValidation row into a validator. The rule text is scanned for bracketed
 * [Table.Field] references to learn which fields it affects, and an evaluator built from the same
 * text decides pass or fail. PartValidatorsCache filters validators by Affects and Scope before
 * Validate is called.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Platform.WTEntities;
using GalviDex.Platform.IO;

namespace GalviDex.Platform.Validation
{
    /// <summary>
    /// Validator created from table PartsValidation
    /// </summary>
    public class RuleValidator : DummyValidator
    {
        internal readonly PartsValidation partsValidation;
        public readonly string[] AffectedFields;
        readonly IEvaluator evaluator;

        public string validationRule { get { return partsValidation.VRule; } }
        private string validationMessage { get { return partsValidation.VMessage; } }
        public PartsValidationScope Scope { get { return partsValidation.Scope; } }
        public bool InheritValues { get { return partsValidation.InheritValues; } }

        internal RuleValidator(PartsValidation partsValidation, IEvaluatorFabric evaluatorFabric)
        {
            this.partsValidation = partsValidation;

            AffectedFields = GetAffectedFields();
            evaluator = evaluatorFabric.GetEvaluator(validationRule);
        }

        /// <summary>
        /// Collect all fields, that are used in the validation rule 
        /// </summary>
        private string[] GetAffectedFields()
        {
            // Captures the part after the dot, e.g. the rule "[Part.Weight] > 0" yields the
            // affected field Weight; a null rule yields no fields.
            Regex regex = new Regex(@"\[[a-zA-Z0-9_]*\.([a-zA-Z0-9_]*)\]");

            var matches = regex.Matches(validationRule ?? "");

            return matches.Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        public bool Affects(string fieldName)
        {
            return AffectedFields.Contains(fieldName, StringComparison.InvariantCultureIgnoreCase);
        }

        public override object Validate(object value)
        {
            // The value is the entity the rule is evaluated against, so it must implement
            // IEvaluatableEntity or the cast throws.
            object result = evaluator.GetExpressionResult(null, (IEvaluatableEntity)value);

            // A result that converts to true is returned unchanged. Otherwise a
            // WTValidationException is built and returned, not thrown, and its message has labels
            // filled in when the value can supply them.
            object valResult = Convert.ToBoolean(result)
                ? result
                : new WTValidationException(value is IPropertyLabelProvider
                    ? GetErrTextWithLabels(validationMessage, (IPropertyLabelProvider)value)
                    : validationMessage
                    );

            ReturnResult(valResult); // executing handlers
            return valResult;
        }

        private string GetErrTextWithLabels(string msg, IPropertyLabelProvider entity)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return null;
            }

            // Placeholders are braced names without spaces, e.g. in "{Weight} is required" the
            // {Weight} part is replaced by the entity's label for Weight.
            var fldNames = new Regex("{([^\\s}{]+)}").Matches(msg).Cast<Match>()
                .Select(m => m.Groups[1].Value);

            var sb = new System.Text.StringBuilder(msg);

            foreach (var fldName in fldNames)
            {
                sb.Replace("{" + fldName + "}", entity.GetPropertyLabel(fldName));
            }

            return sb.ToString();
        }

        public override string ToString()
        {
            return string.Format("{0}: {1} ({2})", GetType().Name, validationRule, string.Join(",", AffectedFields));
        }
    }
}
