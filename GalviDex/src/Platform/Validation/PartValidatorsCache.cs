using System;
using System.Collections.Generic;
using System.Linq;
using GalviDex.Architecture;
using GalviDex.Base;
using GalviDex.Base.UI;
using GalviDex.Platform.WTEntities;
using GalviDex.Platform.IO;

namespace GalviDex.Platform.Validation
{
    public class PartValidatorsCache : ValidatorContainer
    {
        private readonly IEvaluatorFabric EvaluatorFabric;

        public PartValidatorsCache(IEvaluatorFabric evaluatorFabric)
        {
            EvaluatorFabric = evaluatorFabric;
            PartsValidation.PartRulesChanged += PartsValidation_PartRulesChanged;

            LoadRules();
        }

        private void PartsValidation_PartRulesChanged(object sender, EventArgs e)
        {
            LoadRules();
        }

        public void Flush()
        {
            LoadRules();
        }

        private void LoadRules()
        {
            // rules are loaded not sorted
            Clear();

            var entities = new PartValidationList(WTDataProvider.WTDP);

            entities.Load();

            AddRange(entities.Select(pv => new RuleValidator(pv, EvaluatorFabric)));
        }

        public IEnumerable<RuleValidator> GetValidators(string fieldName, object validationContext)
        {
            var currentPart = (Part_allData)validationContext;

            var applyableRules = this
                .Cast<RuleValidator>()
                .Where(rv => rv.Affects(fieldName))
                .ToList() // ToList to avoid multiple enumeration
                .Where(v => // Validator is valid for the current entity if
                    (v.Scope == PartsValidationScope.Generic) || // 0: we are getting validators for generic part and scope is 0
                    (v.Scope == PartsValidationScope.Loose &&   // 1: or scope is 1 and MaskNr is the same
                        currentPart.MaskNr == v.partsValidation.MaskNr) ||
                    (v.Scope == PartsValidationScope.Direct &&  // 2: or scope is 2 and MaskNr and MaskSubNr are the same 
                        currentPart.MaskNr == v.partsValidation.MaskNr &&
                        currentPart.MasksSubNr == v.partsValidation.MasksSubNr)
                    );
            return applyableRules;
        }
    }
}
