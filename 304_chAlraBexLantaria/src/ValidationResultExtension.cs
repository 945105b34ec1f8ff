using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ch.AlraBex.Lantaria;

public static class ValidationResultExtension
{
    public static bool ContentEquals(this IEnumerable<ValidationResult> resultsA, IEnumerable<ValidationResult> resultsB)
    {
        if (ReferenceEquals(resultsA, resultsB))
        {
            return true;
        }

        if (resultsA == null || resultsB == null)
        {
            return false;
        }

        var listA = resultsA.ToList();
        var listB = resultsB.ToList();
        if (listA.Count != listB.Count)
        {
            return false;
        }

        for (var i = 0; i < listA.Count; i++)
        {
            if (listA[i].ErrorMessage != listB[i].ErrorMessage || !listA[i].MemberNames.SequenceEqual(listB[i].MemberNames))
            {
                return false;
            }
        }

        return true;
    }
}
