/*
 * Enumerations for audience metadata: education level, gender and marital status. Each begins with
 * Unknown, which is therefore its zero default.
 */
using System;

namespace AdColony
{
    public enum AdMetadataEducationLevelType
    {
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    }
    public enum AdMetadataGenderType
    {
        Unknown,
        Male,
        Female
    }
    public enum AdMetadataMaritalStatusType
    {
        Unknown,
        Single,
        Married
    }
}
