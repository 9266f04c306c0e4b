/*
 * Holds a region field's placement and display settings on top of the typed value handling it
 * inherits. RegionField adds a group name, a group order and the selectable value options.
 */
using System;
using System.Collections.Generic;

namespace Jaldalia.Business.Models.BusinessModels.Region;

public class RegionFieldBase : PolymorphicRegionFieldValue
{
    public int? Id { get; set; }
    public int RegionId { get; set; }
    public int InsuranceAgencyId { get; set; }
    public int FieldId { get; set; }
    public string Label { get; set; }
    public string ToolTip { get; set; }
    public bool ReadOnly { get; set; }
    public bool Summary { get; set; }
    public int? OrderNumber { get; set; }
    public int? GroupId { get; set; }
    public int? ApplicationId { get; set; }
    public bool Enabled { get; set; }
}

public class RegionField : RegionFieldBase
{
    public string GroupName { get; set; }
    public int? GroupOrderNumber { get; set; }
    /// <summary>
    /// Starts empty so options can be added without a null check.
    /// </summary>
    public List<RegionFieldValueOption> ValueOptions { get; set; } = new List<RegionFieldValueOption>();
}
