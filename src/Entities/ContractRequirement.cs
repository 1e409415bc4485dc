/*
 * Carries one contract requirement record, and every property is nullable, so a row may leave any
 * field empty. Its property list matches TestContractRequirement name for name and type for type.
 * The repository in this document queries the TestContractRequirement set, not this one, so a
 * column added here does not reach those filter, search and sort queries unless it is added there
 * as well.
 */
namespace renmeria.DLL.Entities
{
    public class ContractRequirement : Models.Entities.BaseEntity
    {
        public string? Milestone { get; set; }
        public string? InChargeOf { get; set; }
        public string? ConditionalRequirement { get; set; }
        public string? MandatoryRequirement { get; set; }
        public string? TheRequirement { get; set; }
        public string? Repeat { get; set; }
        public string? ConditionalRequirementNotes { get; set; }
        public string? ReferencesToDrawings { get; set; }
        public string? MilestoneDifference { get; set; }
        public string? IntroductionIdelay { get; set; }
        /// <summary>
        /// Typed as a nullable DateTime rather than a bool, so it holds a point in time or nothing.
        /// </summary>
        public DateTime? HasChanged { get; set; }
        public string? Contract { get; set; }
        public string? TimeUnit { get; set; }
        public string? UnitOfMeasure { get; set; }
        public string? Title { get; set; }
        /// <summary>
        /// Nullable float: fractional amounts keep single precision, and an absent amount stays
        /// null rather than becoming zero.
        /// </summary>
        public float? Amount { get; set; }
        public string? Volume { get; set; }
        /// <summary>
        /// Nullable int, so null stays distinct from an id of zero, and the same holds for
        /// ReplicationId below.
        /// </summary>
        public int? SourceCommitmentId { get; set; }
        public int? ReplicationId { get; set; }
        public string? PageNumber { get; set; }
        public string? SpaceAndCamp { get; set; }
        public string? Compound { get; set; }
        public DateTime? Created { get; set; }
        public string? DemandType { get; set; }
        public string? Status { get; set; }
        public string? Section { get; set; }
        public string? Chapter { get; set; }
        public string? RequirementApplication { get; set; }
        public string? StepIntoTheProject { get; set; }
        public string? DocumentName { get; set; }
        public DateTime? ActualDate { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public DateTime? OriginalDate { get; set; }
        public string? ProfessionalDomain { get; set; }
        public string? SubPhase { get; set; }
        public string? CreatedBy { get; set; }
        public string? ChangedBy { get; set; }
        public string? Subject { get; set; }
    }
}
