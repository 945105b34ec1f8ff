/*
 * Registers four fixed ATEX certifications, each with a GUID and two marking strings, and indexes
 * them by Id so they can be enumerated. It also formats several certifications as one
 * parenthesised list of short names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Sensors
{
    public static class AtexCertifications
    {
        /// <summary>
        /// Yields the dictionary's values, so a new certification property appears here only if it
        /// is also added to the dictionary below.
        /// </summary>
        public static IEnumerable<AtexCertification> AllAtexCertifications =>
            _allAtexCertifications.Values;

        public static string FormatTextForSeveralAtexCertifications(IEnumerable<AtexCertification> certifications)
        {
            // An empty sequence gives null rather than an empty string, so callers must handle
            // null before appending.
            if (!certifications.Any())
                return null;
            // Names are joined with ", " between an opening " (" and a closing ")";
            // two certifications give " (A, B)".
            return " (" + string.Join(", ", certifications.Select(c => c.ShortName)) + ")";
        }


        public static AtexCertification ExIa { get; } = new AtexCertification(new Guid("{07537216-E540-4172-A25F-5A5C72FA44D5}"), "II 1G D ca", "Ex ia IIC T4 Ga");

        public static AtexCertification ExIb { get; } = new AtexCertification(new Guid("{241DEA0D-4B4C-4BB6-B7D0-634B1089DDF1}"), "II (1)G D ca", "[Ex ia Ga] IIC");

        public static AtexCertification ExnA { get; } = new AtexCertification(new Guid("{64d74853-06bf-40ce-86de-b9b2690d77c9}"), "II 3G D ca", "Ex nA IIC Gc");

        public static AtexCertification ExnC { get; } = new AtexCertification(new Guid("{d367a06e-7a6a-478a-93f3-c0cba82ff335}"), "II 3G ca", "Ex nC IIC Gc");


        /// <summary>
        /// Static initializers run in textual order, so this dictionary must stay below the four
        /// properties; placed above them, it would read null instances. A repeated Id would make
        /// the collection initializer throw.
        /// </summary>
        private static readonly Dictionary<Guid, AtexCertification> _allAtexCertifications =
            new Dictionary<Guid, AtexCertification>
                                                      {
                                                          {ExIa.Id, ExIa},
                                                          {ExIb.Id, ExIb},
                                                          {ExnA.Id, ExnA},
                                                          {ExnC.Id, ExnC}
                                                      };
    }
}
