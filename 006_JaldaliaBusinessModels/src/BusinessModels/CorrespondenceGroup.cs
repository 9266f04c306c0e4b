/*
 * Groups the correspondence sent for one claimant task on one date. Attachments has no initializer
 * and is null until a caller assigns a list.
 */
using System;
using System.Collections.Generic;

using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Models.BusinessModels
{
	public class CorrespondenceGroup
	{
		public DateTime DateSent { get; set; }
		public int ClaimantLifeWaiverTaskId { get; set; }
		public int LifeWaiverTaskId { get; set; }
		public string TaskName { get; set; }
		public string Name { get; set; }
		public List<Correspondence> Attachments { get; set; }
	}
}
