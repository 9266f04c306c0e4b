/*
 * Groups the numbered ids used around PCF forms and related document, carrier and task handling.
 * The field enums (Action, Restrictions, PatientInfo, GenericFormInfo, Comments, RehabOptions and
 * the disorder, hearing and vision sets) take mostly interleaving numbers from one shared range. A
 * few numbers repeat across them, for example 26, 650, 716 and 719, so a stored int identifies a
 * member only together with its enum. Criteria, Unit and the small status and type enums use their
 * own low numbers. Every value is explicit, so reordering declarations never changes a number.
 */
namespace Jaldalia.Business.Global.Enumerators {

    /// <summary>
    /// Holds only nested types, with no fields or methods of its own, so its enums and Gender are
    /// reached as PcfEnums.Name. Nesting lets names repeat ones outside it, such as
    /// ActionPlanStatusIds, without a clash.
    /// </summary>
    public class PcfEnums {


        #region AccountStatus

        /// <summary>
        /// The numbers match the top-level AccountStatusIds member for member, but 3 is named
        /// Deactivated here instead of Disabled. A cast between the two enums keeps the number, so
        /// Disabled (3) becomes Deactivated.
        /// </summary>
        public enum AccountStatus {

            Registered = 1,
            Active = 2,
            Deactivated = 3,
            ForcePasswordChange = 4,
            LimitedAccess = 5,
            Deleted = 7

        }

        #endregion

        #region InstructionTypeIds

        /// <summary>
        /// Activity ids with explicit, non-contiguous numbers: 1 to 12 run without gaps, then the
        /// values jump. ColdClimate, HotClimate and Vibration reuse 26, 27 and 32 from
        /// Restrictions, so those ints alone don't say which enum they came from.
        /// </summary>
        public enum Action {
            Sit = 1,
            Stand = 2,
            Walk = 3,
            Drive = 4,
            Bend = 5,
            Squat = 6,
            Crawl = 7,
            Climb = 8,
            Balance = 9,
            Reach = 10,
            Carry = 11,
            Lift = 12,
            ColdClimate = 26,
            HotClimate = 27,
            Vibration = 32,
            Crouch = 36,
            Kneel = 37,
            Twist = 38,
            BendAtNeck = 49,
            BendAtWaist = 50,
            ClimbStairsLadders = 51,
            ComputerKeyboarding = 52,
            HandUse = 54,
            KneelCrouchSquat = 55,
            MouseUsage = 56,
            PowerGrasp = 58,
            PushPull = 59,
            /// <summary>
            /// Declared out of numeric order; sorting by value puts it between ComputerKeyboarding
            /// (52) and HandUse (54).
            /// </summary>
            FineManipulation = 53,
            ReachAboveShoulder = 60,
            ReachBelowShoulder = 61,
            SimpleGrasping = 62,
            WorkHeightsBalance = 63,
            /// <summary>
            /// Push (135) and Pull (136) are separate from PushPull (59), so a check against one of
            /// these numbers won't match the others.
            /// </summary>
            Push = 135,
            Pull = 136,
            LiftFloorToWaist = 138,
            LiftWaistToOverhead = 139,
            WristFlex = 174,
            Hearing = 389,
            InsideWork = 390,
            OutsideWork = 391,
            BinocularVision = 395,
            ColorVision = 396,
            NearVision = 473,
            FarVision = 474,
            /// <summary>
            /// ColorVisionNew (475) and HearingNew (477) are distinct from ColorVision (396) and
            /// Hearing (389); each pair keeps two different numbers.
            /// </summary>
            ColorVisionNew = 475,
            DepthPerception = 476,
            HearingNew = 477,
            LegallyBlind = 486,
            Vision = 652,
            RepetitiveFootMotion = 673,
            Stoop = 695,
            /// <summary>
            /// The Carry and Lift ranges run 733 to 738, three of each, following 732 used by
            /// PatientInfo.InterpolStress.
            /// </summary>
            Carry11_20 = 733,
            Carry21_50 = 734,
            Carry51_100 = 735,
            Lift11_20 = 736,
            Lift21_50 = 737,
            Lift51_100 = 738
        }

        #endregion

        #region Restrictions

        /// <summary>
        /// Restriction field ids. They are not declared in ascending order: 25 to 32 come before 13
        /// to 18, and ModifiedDutyDate (47) follows them.
        /// </summary>
        public enum Restrictions {
            FixedMoving = 25,
            ColdClimate = 26,
            HotClimate = 27,
            WetHumid = 28,
            Noise = 29,
            DustFumes = 30,
            PoweredEquipment = 31,
            Vibration = 32,
            PatientReleased = 13,
            EstimatedReturn = 14,
            RestrictionEffectiveThru = 15,
            MaxImprovement = 16,
            RestrictionsPermanent = 17,
            WorkFullTime = 18,
            ModifiedDutyDate = 47,
            ModifiedDutyHours = 48,
            RestrictionsBeganOn = 468,
            Weather = 478,
            Radiation = 479,
            HotCold = 480,
            Contaminants = 481,
            HighFunctionalCapacity = 500,
            MediumFunctionalCapacity = 501,
            LightFunctionalCapacity = 502,
            SedentaryFunctionalCapacity = 503,
            LowFunctionalCapacity = 504,
            FunctionalCapacityComments = 505,
            HighTherapeuticCapacity = 514,
            MediumTherapeuticCapacity = 515,
            LightTherapeuticCapacity = 516,
            SedentaryTherapeuticCapacity = 517,
            FunctionalCapacityClass1 = 518,
            FunctionalCapacityClass2 = 519,
            FunctionalCapacityClass3 = 520,
            FunctionalCapacityClass4 = 521,
            /// <summary>
            /// The capacity groups run High 500 to Low 504, therapeutic 514 to 517 and classes 518
            /// to 521. LowTherapeuticCapacity then takes 522 and FunctionalCapacityClass5 jumps to
            /// 577, so neither sits next to its group by number.
            /// </summary>
            FunctionalCapacityClass5 = 577,
            LowTherapeuticCapacity = 522,
            SYSTOLICBloodPressure = 523,
            DIASTOLICBloodPressure = 524,
            PULSEBloodPressure = 525,
            ReadingDate1 = 580,
            ReadingDate2 = 581,
            CardiacRehab = 582,
            /// <summary>
            /// Declared in reverse numeric order. ResumeWork (717) and HasRestrictions (716) share
            /// numbers with PatientInfo.HospitalPhone and LastDateWorked.
            /// </summary>
            ResumeWork = 717,
            HasRestrictions = 716
        }

        #endregion

        #region PatientInfo

        /// <summary>
        /// The largest field-id set. Values are explicit and ascend as declared, with gaps where
        /// sibling enums take the numbers: 125 is Comments.PhysicalMedicineComments, lying between
        /// PhysicalMedicine (124) and Pharmaceuticals (126).
        /// </summary>
        public enum PatientInfo {
            Stationary = 44,
            DominantHand = 45,
            Released = 46,
            PhysicianName = 98,
            DateOfVisit = 99,
            EmployerName = 100,
            InsurerUseOnly = 101,
            InitialVisitWithPhysician = 102,
            NoChangesSinceLastVisit = 103,
            InjuryIsWorkRelated = 104,
            PatientHasObjectiveMedicalFindings = 105,
            Diagnoses = 108,
            PreExistingConditionContributed = 109,
            IsConditionWorse = 110,
            OtherCoMorbidities = 111,
            IllnessCauseForReportedCondition = 112,
            IllnessCauseForTreatmentRecommended = 113,
            IllnessCauseForFunctionalLimitations = 114,
            PatientClassificationLevel = 115,
            ClinicalServicesIndicated = 116,
            ChangeInTreatmentPlan = 117,
            SpecialistPhysicianName = 118,
            RationaleForConsultation = 119,
            ConsultationType = 120,
            ConsultedOrReferred = 121,
            DiagnosticTestingNeeded = 122,
            DiagnosticTestingDescription = 123,
            PhysicalMedicine = 124,
            Pharmaceuticals = 126,
            MedicalSupplies = 127,
            SurgicalInterventionInOffice = 128,
            SurgicalInterventionFacility = 129,
            SurgicalInterventionInjectables = 130,
            AttendantCare = 131,
            FunctionalLimitationsIdentified = 132,
            FunctionalLimitationsSevere = 133,
            ReturnToActivities = 134,
            FutureMedicalCareAnticipated = 141,
            PermanentImpairmentRating = 142,
            GuideUsedForRating = 143,
            ResidualDysfunction = 144,
            NextScheduledAppointment = 145,
            PhysicalMedServices = 156,
            SurgicalIntervention = 159,
            FacilityName = 162,
            ClinicPhoneFax = 163,
            EmployerFaxOrEmail = 164,
            ClinicStreetAddress = 166,
            ClinicCity = 167,
            ClinicState = 168,
            ClinicZip = 169,
            CarrierFaxOrEmail = 170,
            ReturnToWorkWithRestrictions = 171,
            PreventReturnToWork = 172,
            MaximumHoursPerDay = 175,
            SitStretchBreaks = 176,
            SplintCast = 177,
            Crutches = 178,
            HeavyEquipment = 179,
            DriveAutoTrans = 180,
            ExtremeTemps = 181,
            HeightsOrScaffolding = 182,
            ProtectBodyPart = 183,
            SkinContact = 184,
            DressingChanges = 185,
            NoRunning = 186,
            RestrictionSpecificTo = 187,
            PrescriptionMeds = 189,
            OTCMeds = 190,
            MedicationMakesDrowsy = 191,
            Last4SSN = 193,
            Evaluation = 194,
            SpecialStudies = 204,
            /// <summary>
            /// None is 205, not 0. default(PatientInfo) and any unset field hold 0, which is not a
            /// member, so testing for None cannot rely on the default value.
            /// </summary>
            None = 205,
            DoctorRole = 206,
            DischargeTime = 207,
            LastOfficeVisit = 386,
            NextOfficeVisit = 387,
            DateAdvisedCeasedWork = 439,
            PatientHadSimilarCondition = 440,
            PatientMobility = 441,
            DateOfFirstVisit = 442,
            FrequencyOfVisits = 443,
            PatientProgress = 445,
            StillUnderCare = 469,
            WillRecover = 470,
            CanEndorseChecks = 471,
            Prognosis = 506,
            MajorSourceofImpairment = 507,
            DiagnosisNotImpairment = 508,
            AssistiveDevicesInUse = 509,
            PatientHeight = 510,
            PatientWeight = 511,
            HospitalizationDate = 526,
            HospitalizationReason = 527,
            SurgeryInfo = 528,
            ClinicPhysicianName = 529,
            ClinicPhone = 530,
            Competency = 541,
            ManageCompetency = 542,
            ChangeAnticipated = 543,
            OnsetDateOfDisability = 554,
            Therapy = 564,
            Cardiac = 565,
            Pulmonary = 566,
            InitialTreatmentDate = 567,
            RecentTreatmentDate = 568,
            SymptomsFrom = 569,
            AdvisedCeasedWork = 570,
            Provider1Name = 571,
            Provider1Phone = 572,
            Provider2Name = 573,
            Provider2Phone = 574,
            PatientHospitalized = 575,
            SurgeryDate = 576,
            IsConditionPermanent = 579,
            ReturnToWorkDate = 583,
            DiagnosticTestingDate = 594,
            DiagnosticTestingResult = 595,
            AdvisedReduceWorkHours = 600,
            AdvisedReduceWorkHoursDate = 601,
            AdvisedLightDutyWork = 602,
            AdvisedLightDutyWorkDate = 603,
            SlightImpairment = 604,
            ModerateImpairment = 605,
            /// <summary>
            /// Kept with its spelling as it stands. Renaming it would change its ToString text and
            /// make Enum.Parse fail on strings stored under the old name.
            /// </summary>
            NotApplicatble = 606,
            CurrentGAF = 607,
            HighestGAF = 608,
            BloodPressure = 609,
            MultiAxialDiagnosisI = 610,
            MultiAxialDiagnosisII = 611,
            MultiAxialDiagnosisIII = 612,
            MultiAxialDiagnosisIV = 613,
            Baseline = 614,
            DrugAlcoholAbuse = 615,
            IsChronic = 622,
            SicknessOrAccident = 623,
            CauseOfInabilityToWork = 624,
            DeliveryDate = 626,
            AreDutiesKnown = 627,
            CanPerformGainfulOccupation = 628,
            VisitInterval = 629,
            VisitIntervalOther = 630,
            FollowingTreatment = 632,
            IsAmbulatory = 636,
            Wheelchair = 637,
            PatientHouseConfined = 638,
            PatientBedConfined = 639,
            BloodPressureDate = 640,
            MetsRating = 641,
            MetsRatingDate = 642,
            PsychiatricLimitations = 643,
            PowerOfAttorney = 647,
            /// <summary>
            /// 650 is also GenericFormInfo.PhysicianTaxNatProvId, so this number is unique only
            /// within this enum.
            /// </summary>
            PartTimeCapable = 650,
            TreatmentDoctor = 651,
            DateTotalDisabilitybegan = 653,
            DischargeDate = 654,
            TreatedForAnyOtherInjury = 655,
            ImprovesEmployability = 657,
            ConfinedFromDate = 659,
            ConfinedAtLocation = 660,
            /// <summary>
            /// 661 differs from Action.RepetitiveFootMotion (673); despite the similar names, the
            /// two are different numbers and not interchangeable.
            /// </summary>
            RepetitveFootMotion = 661,
            ReturnedToWorkDate = 662,
            TotalDisabilityContinuous = 663,
            NotTotallyDisabledStartDate = 664,
            NotTotallyDisabledEndDate = 665,
            SuitableForRehab = 666,
            CanJobBeModified = 667,
            TrialEmploymentBegin = 668,
            TrialEmploymentFullPartTime = 669,
            VocationalCounseling = 670,
            ReferredForRehab = 671,
            RehabReferralAgency = 672,
            NeckInjuryDominantHand = 674,
            TotallyDisabledOwnJob = 679,
            TotallyDisabledAnyJob = 680,
            HospitalConfined = 681,
            NursHomeAsstLvngConfined = 693,
            WheelchairConfined = 694,
            SecondaryDiagnosticTestingDescription = 696,
            SecondaryDiagnosticTestingDate = 697,
            SecondaryDiagnosticTestingResults = 698,
            DiagnosisSymptoms = 699,
            ReferralDate = 700,
            ReferralAddress = 701,
            ReferralCity = 702,
            ReferralState = 703,
            ReferralZipCode = 704,
            ReferralSpecialty = 705,
            ReferralFrequency = 706,
            ReferralFrequencyOther = 707,
            OnMedication = 708,
            Medications = 709,
            TherapyPrescribed = 710,
            TherapyFrequency = 711,
            TherapyCompliant = 712,
            TherapyTolerance = 713,
            HospitalName = 714,
            LastExaminedDate = 715,
            /// <summary>
            /// 716 to 719 here repeat numbers used by Restrictions (716, 717), Comments (718, 719)
            /// and VisionFields (719), so these ints are unique only within their enum.
            /// </summary>
            LastDateWorked = 716,
            HospitalPhone = 717,
            HospitalFax = 718,
            HospitalCity = 719,
            HospitalState = 720,
            HospitalZip = 721,
            OtherPhysicianAddress = 722,
            OtherPhysicianState = 723,
            OtherPhysicianCity = 724,
            OtherPhysicianZip = 725,
            OtherPhysicianNames = 726,
            Physicians = 727,
            CaesedDate = 728,
            FirstVisit = 729,
            DateOfLastVisit = 730,
            StressLvl = 731,
            InterpolStress = 732
        }

        #endregion

        #region GenericFormInfo

        /// <summary>
        /// Ids for document-level fields such as attestation, physician contact and status entries.
        /// Values ascend as declared, filling numbers between the PatientInfo and Comments ranges.
        /// </summary>
        public enum GenericFormInfo {
            PrincipalDocumentType = 73,
            AttestationPhysicianGroup = 146,
            AttestationPhysicianSignature = 147,
            AttestationPhysicianName = 148,
            AttestationPhysicianDate = 149,
            AttestationPhysicianLicenseNumber = 150,
            AttestationPhysicianSpecialty = 151,
            AttestationProviderSignature = 152,
            AttestationProviderName = 153,
            AttestationProviderDate = 154,
            AttestationProviderLicenseNumber = 155,
            PcfCompletionDate = 304,
            PcfApproved = 313,
            RequestedOf = 314,
            LwPcfStatus = 353,
            CPTcode = 388,
            PhysicianDegree = 457,
            PhysicianAddress = 458,
            PhysicianCity = 459,
            PhysicianState = 460,
            PhysicianZip = 461,
            PhysicianEmail = 462,
            PhysicianTaxId = 463,
            PhysicianPhone = 464,
            PhysicianFax = 487,
            AttestationPhysicianAddress = 596,
            AttestationPhysicianCity = 597,
            AttestationPhysicianState = 598,
            AttestationPhysicianZipcode = 599,
            DocumentType = 649,
            PhysicianTaxNatProvId = 650
        }

        #endregion

        #region Comments

        /// <summary>
        /// Ids of comment entries; values ascend as declared. The trailing comma after Limitations
        /// is legal C# and lets a member be appended without editing that line.
        /// </summary>
        public enum Comments {
            OverallComment = 34,
            ObjectiveMedicalComments = 107,
            PhysicalMedicineComments = 125,
            FunctionalLimitationComments = 140,
            PharmaceuticalComments = 157,
            MedicalSuppliesComments = 158,
            AttendantCareComments = 160,
            MMIComments = 161,
            EmployeesDescriptionOfAccident = 165,
            PreventReturnToWorkComments = 173,
            RestrictionSpecificComments = 188,
            OtherRestrictionComments = 192,
            SubjectiveSymptoms = 382,
            ObjectiveSymptoms = 383,
            CurrentTreatmentPlan = 384,
            ReferralsToSpecialists = 385,
            SymptomsFirstAppear = 438,
            LastExaminedThePatient = 444,
            GroupInformation = 465,
            PatientSimilarConditionComments = 466,
            FrequencyOfVisitsComments = 467,
            ReferralsBySpecialists = 472,
            SecondaryDiagnoses = 496,
            RetrogressedExplaination = 497,
            TreatmentDescription = 498,
            ConfinementDetails = 499,
            ImprovementExpectationComment = 578,
            Complications = 625,
            TreatmentResponse = 631,
            NotFollowingTreatmentComments = 633,
            SuitableForRehabComments = 634,
            NotSuitableForRehabComments = 635,
            PsychiatricNoReferralComments = 646,
            TreatedForAnyOtherInjuryComments = 656,
            ImprovesEmployabilityComments = 658,
            TotallyDisabledOwnJobYesComments = 675,
            ReturnToPresentJobComments = 676,
            TotallyDisabledAnyJobYesComments = 677,
            TotallyDisabledAnyJobNoComments = 678,
            ResumeWorkComments = 718,
            Limitations = 719,
        }
        #endregion

        #region Rehab Options

        /// <summary>
        /// Ten consecutive ids, 584 to 593, sitting between PatientInfo.ReturnToWorkDate (583) and
        /// DiagnosticTestingDate (594).
        /// </summary>
        public enum RehabOptions {
            PhysicalTherapy = 584,
            PainManagementProgram = 585,
            VocationalRehabilitation = 586,
            OccupationalTherapy = 587,
            WorkHardeningProgram = 588,
            PsychologicalCounseling = 589,
            CardiacRehabilitation = 590,
            JobModification = 591,
            Other = 592,
            RehabOptionsDiscussed = 593
        }

        #endregion

        #region Defaults

        /// <summary>
        /// Unit ids skip 2, 4 and 5, so casting those numbers gives unnamed values.
        /// </summary>
        public enum Unit {
            Pounds = 1,
            Hours = 3,
            Percent = 6
        }

        /// <summary>
        /// Answer option ids. Values ascend as declared but skip 13, 16 to 19, 21, 23 and 24, 26
        /// and 27, and 64 to 71. Never to Continuously are 1 to 4 in rising order, so a numeric
        /// comparison ranks them.
        /// </summary>
        public enum Criteria {
            Never = 1,
            Occasionally = 2,
            Frequently = 3,
            Continuously = 4,
            Yes = 5,
            No = 6,
            Total = 7,
            Moderate = 8,
            Mild = 9,
            NoRestriction = 10,
            Date = 11,
            HoursPerDay = 12,
            Sedentary = 14,
            PushPullLevel = 15,
            YesNo = 20,
            WithRest = 22,
            WithFeet = 25,
            WithRestriction = 28,
            DateFrom = 29,
            DateThrough =30,
            DateNext = 31,
            Left = 32,
            Right = 33,
            Both = 34,
            LevelRight =35,
            LevelLeft = 36,
            PermanentRestriction = 37,
            SurgicalInterventionProcedure = 38,
            BodyPart = 39,
            Parameters = 40,
            AnticipatedDate = 41,
            Other = 42,
            Duration = 43,
            TimePeriod = 44,
            Elevated = 45,
            CleanAndDry = 46,
            LeftHand = 47,
            LeftArm = 48,
            LeftLeg = 49,
            LeftFoot = 50,
            RightHand = 51,
            RightArm = 52,
            RightLeg = 53,
            RightFoot = 54,
            Neck = 55,
            Back = 56,
            /// <summary>
            /// Rarely is 57, outside the 1 to 4 run, so a numeric comparison ranks it above
            /// Continuously rather than between Never and Occasionally.
            /// </summary>
            Rarely = 57,
            Date1 = 58,
            Date2 = 59,
            Address1 = 60,
            Address2 = 61,
            FullTime = 62,
            PartTime = 63,
            Reviewer1 = 72,
            Reviewer2 = 73,
            Reviewer3 = 74,
            Result1 = 75,
            Result2 = 76,
            Test1 = 77,
            Test2 = 78,
            BothFeet = 79,
            OwnOcc = 80,
            AnyOcc = 81,
            Insured = 82,
            Dependent = 83
        }
        #endregion

        #region Keyboarding

        /// <summary>
        /// Right is declared first but is 41, while Left is 40. These numbers also equal
        /// Criteria.AnticipatedDate and Criteria.Parameters, so the two enums can't be told apart
        /// by value.
        /// </summary>
        public enum Keyboarding {
            KeyboardingRight = 41,
            KeyboardingLeft = 40
        }



		#endregion

		#region Gender
		
		/// <summary>
		/// Integer constants instead of an enum. Const values are copied into calling assemblies at
		/// compile time, so changing one requires rebuilding those callers.
		/// </summary>
		public static class Gender {
			public const int MALE = 2;
			public const int FEMALE = 3;
			public const int UNKNOWN = 1;

			/// <summary>
			/// Returns a new array on each call, in the order MALE, FEMALE, UNKNOWN (2, 3, 1)
			/// rather than numeric order. A caller can change its copy without affecting other
			/// callers.
			/// </summary>
			public static int[] GetGenders() {
				return new int[]{ MALE, FEMALE, UNKNOWN };
			}
		}

		#endregion

		#region BehavioralOrEmotionalDisorder

		/// <summary>
		/// Ids 531 to 540 and 544 to 546 skip 541 to 543, which PatientInfo uses for Competency,
		/// ManageCompetency and ChangeAnticipated. Judgement (544) is declared after PresentMemory
		/// (618).
		/// </summary>
		public enum BehavioralOrEmotionalDisorder {
			BehavioralDisorder = 531,
			Depression = 532,
			Anxiety = 533,
			Somatization = 534,
			Malingering = 535,
			BehavioralFindings = 536,
			MedicationDependency = 537,
			MedicationDependencyDesc = 538,
			OtherAssessment = 539,
			OtherAssessmentDesc = 540,
			DailySocialActivities = 616,
			SustainWorkPerformance = 617,
			PresentMemory = 618,
			Judgement = 544,
			AbilityToThinkAndReason = 545,
			Concentration = 546,
			PsychiatricReferral = 644,
			PsychiatricReferralDoctor = 645
		}

		#endregion

		#region HearingFields

		/// <summary>
		/// Eleven consecutive ids, 682 to 692, between PatientInfo.HospitalConfined (681) and
		/// NursHomeAsstLvngConfined (693).
		/// </summary>
		public enum HearingFields {
			HearingTest = 682,
			HearingTestDate = 683,
			HearingResult = 684,
			HearingLeft = 685,
			HearingLeftDate = 686,
			HearingRight = 687,
			HearingRightDate = 688,
			HearingRestored = 689,
			HearingDetails = 690,
			HearingLeftEar = 691,
			HearingRightEar = 692
		}

		#endregion

		#region VisionFields

		/// <summary>
		/// Ids 446 to 456 and 512 to 513 run in order. LessThan2020Date is 719, a number
		/// PatientInfo.HospitalCity and Comments.Limitations also use.
		/// </summary>
		public enum VisionFields {
			ODWithGlasses = 446,
			OSWithGlasses = 447,
			WithGlassesDate = 448,
			ODWithoutGlasses = 449,
			OSWithoutGlasses = 450,
			WithoutGlassesDate = 451,
			DateIrrecoverableVision = 452,
			ODIrrecoverableVision = 453,
			OSIrrecoverableVision = 454,
			ODCanBeRestoredBy = 455,
			OSCanBeRestoredBy = 456,
			LeftEye = 512,
			RightEye = 513,
			LessThan2020Date = 719
		}

		#endregion

		#region CarrierProductIds

		/// <summary>
		/// Product ids 1 to 4 without gaps; no member is 0.
		/// </summary>
		public enum CarrierProductIds {
			CST = 1,
			TST = 2,
			LifeWaiver = 3,
			OMT = 4
		}

		#endregion

		#region DocumentType

		/// <summary>
		/// Document kinds by number, with 6 and 11 unused. JDId, JDMasterId, TWAId, PcfId and
		/// PcfMasterId each repeat one of these numbers on its own: 1, 4, 2, 3 and 7.
		/// </summary>
		public enum DocumentType {
			JD = 1,
			TWA = 2,
			PCF = 3,
			JDMaster = 4,
			JDDefined = 5,
			PCFMaster = 7,
			DocComparison = 8,
			JDMasterRequest = 9,
			TWAMasterRequest = 10,
			TWAMaster = 12,
			TWADefined = 13,
			PlacementReport = 14,
			ClaimantStatusReport = 15,
			LifeWaiverCoverLetter = 16,
			LifeWaiverClaimantStatement = 17,
			LifeWaiverJDDefined = 18,
			LifeWaiverPartTimeJDDefined = 19
		}

		#endregion

		#region RenderMethods

		/// <summary>
		/// Starts at 0, so an unset RenderMethods value is the first member rather than an unnamed
		/// number.
		/// </summary>
		public enum RenderMethods {
			InfragisticsPlainText = 0,
			InfragisticsHtml = 1,
			WinnovativeHtml = 2
		}
		#endregion

		#region JDId

		/// <summary>
		/// A single-member enum whose value equals DocumentType.JD (1). A cast keeps the number, so
		/// (DocumentType)JDId.JDDocumentTypeId is DocumentType.JD.
		/// </summary>
		public enum JDId {
			JDDocumentTypeId = 1
		}

		#endregion

		#region JDMasterId

		/// <summary>
		/// Its one value equals DocumentType.JDMaster (4).
		/// </summary>
		public enum JDMasterId {
			JDMasterTypeId = 4
		}

		#endregion

		#region TWAId

		/// <summary>
		/// Its one value equals DocumentType.TWA (2).
		/// </summary>
		public enum TWAId {
			TWADocumentTypeId = 2
		}

		#endregion

		#region PcfId

		/// <summary>
		/// Equals DocumentType.PCF (3). PCFType.PCF is 4, not 3, so the PCF members of those two
		/// enums don't match by number.
		/// </summary>
		public enum PcfId {
			PcfDocumentTypeId = 3
		}

		#endregion

		#region PcfMasterId

		/// <summary>
		/// Its one value equals DocumentType.PCFMaster (7).
		/// </summary>
		public enum PcfMasterId {
			PcfMasterTypeId = 7
		}

		#endregion

		#region ClaimVantageRunTypes

		/// <summary>
		/// Unknown is 0, so an unset run type reads as Unknown; 1 to 4 name the actual run kinds.
		/// </summary>
		public enum ClaimVantageRunTypes {
			Unknown = 0,
			Create = 1,
			UpdateTask = 2,
			GetUpdatedBcSinceLastRequest = 3,
			GetBcData = 4
		}

		#endregion

		#region ClaimVantageSettingTypes

		/// <summary>
		/// Keys numbered 1 to 22 with no gaps. The enum holds only these numbers, not the setting
		/// values they refer to.
		/// </summary>
		public enum ClaimVantageSettingTypes {
			AuthUrl = 1,
			UrlSuffix = 2,
			GrantType = 3,
			ClientId = 4,
			ClientSecret = 5,
			UserName = 6,
			Password = 7,
			DocLengthMax = 8,
			UseFakeRequest = 9,
			LogZeusRequest = 10,
			LogZeusResponse = 11,
			DeleteTempDocsFolder = 12,
			DeleteTempDocsOffset = 13,
			XmlConfigFilePath = 14,
			GetBcDataBuffer = 15,
			AttachmentUploadFilePath = 16,
			LogZeusRequestFilePath = 17,
			LogZeusResponseFilePath = 18,
			MaxMinutesAllowedToRun = 19,
			ProjectedMinutesTillNextRun = 20,
			UrlSuffixGetTaskBaseUrl = 21,
			UrlQueryGetTaskBaseUrl = 22
		}

		#endregion

		#region DocumentSearchMethod

		/// <summary>
		/// Three search methods, numbered 1 to 3; no member is 0.
		/// </summary>
		public enum DocumentSearchMethod {
			EntityModel = 1,
			DAL = 2,
			LuceneIndex = 3
		}

		#endregion

		#region PhysicalDemandLevel

		/// <summary>
		/// Values rise Sedentary 1, Light 2, Medium 3, so relational comparisons on this enum
		/// follow that order.
		/// </summary>
		public enum PhysicalDemandLevel {
			Sedentary = 1,
			Light = 2,
			Medium = 3
		}

		#endregion

		#region PCFBase

		/// <summary>
		/// Single-member base value. It equals PCFType.Talnevex (25) numerically.
		/// </summary>
		public enum PCFBase {
			/// <summary>
			/// Casting it to PCFType gives Talnevex (25), not DratatiaLW (16), despite the shared
			/// name.
			/// </summary>
			Dratatia = 25
		}

		#endregion

		#region PCFType

		/// <summary>
		/// Numbers skip 3, 6, 17 and 18, and none is 0, so default(PCFType) is unnamed. PCF is 4
		/// here, while DocumentType.PCF and PcfId are 3.
		/// </summary>
		public enum PCFType {
			Standard = 1,
			ReleaseRTW = 2,
			PCF = 4,
			Florida = 5,
			Texas = 7,
			StandardAPS = 8,
			AmalgamatedAPS = 9,
			PrincipalAPS = 10,
			RalroriaAPS = 11,
			AlbevioAPS = 12,
			SecurityMutualAPS = 13,
			StandardIncAPS = 14,
			RenvetroAPS = 15,
			DratatiaLW = 16,
			ElviVelADAAPS = 19,
			RenvaBex = 20,
			Protective = 21,
			Torsarix = 22,
			Reliance = 23,
			Quatatia = 24,
			Talnevex = 25,
			Renrilix = 26,
			Guardian = 27
		}

		#endregion

		#region MasterRequestUserType

		/// <summary>
		/// Two requester kinds: Employer is 1 and Caseworker is 2.
		/// </summary>
		public enum MasterRequestUserType {
			Employer = 1,
			Caseworker = 2
		}

		#endregion

		#region ActionPlanStatus

		/// <summary>
		/// Same names and numbers as the top-level ActionPlanStatusIds. Inside PcfEnums the simple
		/// name binds to this nested copy, and a cast carries the number between the two.
		/// </summary>
		public enum ActionPlanStatusIds {
			Pending = 1,
			Committed = 2,
			Deleted = 3
		}

		#endregion

		#region SpecialHandling

		/// <summary>
		/// Handling modes numbered 1 to 7 without gaps; no member is 0.
		/// </summary>
		public enum SpecialHandling {
			MultiLine = 1,
			MultiCheck = 2,
			IrregularMultiCheck = 3,
			ListField = 4,
			BinaryCheckBox = 5,
			YesNoCheckboxPair = 6,
			YesNoText = 7
		}

		#endregion
	}

	#region TaskStatuses

	/// <summary>
	/// A SmartEnum from the Ardalis.SmartEnum library, declared outside the PcfEnums class. Each
	/// status is a shared object with a Name and an int Value, and FromName and FromValue look
	/// statuses up: FromValue(3) gives Completed.
	/// </summary>
	public sealed class TaskStatuses : Ardalis.SmartEnum.SmartEnum<TaskStatuses> {
		public static readonly TaskStatuses Pending = new TaskStatuses("Pending", 1);
		public static readonly TaskStatuses Failed = new TaskStatuses("Failed", 2);
		public static readonly TaskStatuses Completed = new TaskStatuses("Completed", 3);
		public static readonly TaskStatuses Suspended = new TaskStatuses("Suspended", 4);

		/// <summary>
		/// Only forwards the name and value to the SmartEnum base.
		/// </summary>
		public TaskStatuses(string name, int value) : base(name, value) {
		}
	}

	#endregion
}
