using Model.Enums;
using System.Collections.Generic;

namespace Service.TestType
{
    
    public class TestTypesGrouping
    {
        /// <summary>
        /// Set by casting a raw int. A cast from a number outside EnumGroupType's defined values
        /// still compiles and yields an undefined member.
        /// </summary>
        public EnumGroupType GroupType { get; set; }

        /// <summary>
        /// A plain int, so the compiler does not check that the number is a real test type.
        /// </summary>
        public int EnmTestType { get; set; }

        /// <summary>
        /// Builds a new list on every read, so each caller can change its copy without affecting
        /// others, but repeated reads allocate again. Cache the result if it is read often.
        /// </summary>
        public static List<TestTypesGrouping> TestTypesGroupings
        {
            get
            {
                // Each test type number appears exactly once, so every listed test falls into a
                // single group. A duplicate would place a test in two groups. Numbers not listed,
                // such as 3, 10 or 13, have no entry, and a lookup for them finds nothing.
                List<TestTypesGrouping> lst = new() { 
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=4 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=5 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=7 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=8 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=12 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=46 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=47 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=48 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=16 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=17 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=14 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=15 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=41 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=68 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=43 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=70 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)0, EnmTestType=18 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)1, EnmTestType=39 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)1, EnmTestType=50 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)2, EnmTestType=55 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)2, EnmTestType=56 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)3, EnmTestType=1 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)4, EnmTestType=57 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)5, EnmTestType=0 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)6, EnmTestType=2 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)7, EnmTestType=6 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)8, EnmTestType=9 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)9, EnmTestType=20 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)10, EnmTestType=21 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)11, EnmTestType=23 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)12, EnmTestType=24 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)13, EnmTestType=25 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)13, EnmTestType=35 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)13, EnmTestType=42 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)13, EnmTestType=69 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)14, EnmTestType=26 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)15, EnmTestType=28 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)16, EnmTestType=29 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)17, EnmTestType=30 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)18, EnmTestType=31 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)19, EnmTestType=32 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)20, EnmTestType=34 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)20, EnmTestType=38 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)21, EnmTestType=37 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)21, EnmTestType=44 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)21, EnmTestType=71 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)22, EnmTestType=51 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)22, EnmTestType=52 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)22, EnmTestType=53 },
                new TestTypesGrouping() { GroupType=(EnumGroupType)22, EnmTestType=54 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)23, EnmTestType=11 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)24, EnmTestType=36 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)25, EnmTestType=59 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)26, EnmTestType=60 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)27, EnmTestType=61 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)3, EnmTestType=63 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)22, EnmTestType=73 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)1, EnmTestType=74 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)12, EnmTestType=65 },

                new TestTypesGrouping() { GroupType=(EnumGroupType)28, EnmTestType=66 },
                };

                return lst;
            }
        }
    }

}
