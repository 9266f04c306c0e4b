/*
 * Narrows the bound template's document tracking entries to those whose default id is in a given
 * id list, and stores the result on a letter template field.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Global.RazorComponents.ManualLetters
{
    public partial class ManualLetterEditFields
    {
        [Parameter][EditorRequired] public ManualLetterTemplate Template { get; set; }

        public void SetTrackingItems(List<int> trackingIds,ManualLetterTemplateField field)
        {
            // A null Template or null DocumentTrackings sets the field to null, while a null id
            // list gives an empty list. For example, ids [3, 7] keep only the entries whose
            // default id is 3 or 7.
            field.DocumentTrackingItems = Template?.DocumentTrackings
                ?.Where(w => trackingIds?.Contains(w.InsuranceAgencyDocumentTrackingDefaultId) ?? false).ToList();
        }
    }
}
