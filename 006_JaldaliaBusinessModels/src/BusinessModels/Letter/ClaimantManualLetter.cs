/*
 * Holds one letter written by hand for a claimant. It stores the letter format, claimant and
 * caseworker ids, the letter's text content, label, description, status id, and optional creation
 * and update times.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Jaldalia.Business.Models.BusinessModels.Letter;
    public class ClaimantManualLetter
    {
        public int ClaimantManualLetterId { get; set; }

        public int LetterFormatId { get; set; }
       
        public int ClaimantId { get; set; }

        public int CaseworkerId { get; set; }
     
        public string Content { get; set; }
  
        public string Label { get; set; }

        public string Description { get; set; }
     
        public int StatusId { get; set; }

        public DateTime? CreatedDateTime { get; set; }

        public DateTime? UpdateDateTime { get; set; }
    }
