/*
 * Pairs integer test type numbers with group types in one fixed static table of 60 rows, spread
 * over the groups GT1 to GT29. Each read of TestTypesGroupings builds that table afresh from the
 * literal entries below. Nothing else in the type holds or changes state, so finding a test's
 * group means scanning the returned list for a row whose EnmTestType matches and reading its
 * GroupType.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Service.TestType
{
    
    /// <summary>
    /// Each instance is one row of the table, and a group may own several rows. For example, GT1
    /// holds 17 test types, GT14 holds 25, 35, 42 and 69, and GT6 holds only 0.
    /// </summary>
    public class TestTypesGrouping
    {
        /// <summary>
        /// Set from EnumGroupType's named members, GT1 to GT29, in TestTypesGroupings below.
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
            // Rows are not sorted by number or grouped together. Some groups get further members
            // near the end, such as 63 for GT4, 73 for GT23, 74 for GT2 and 65 for GT13. Code that
            // needs all members of a group must therefore filter the whole list rather than read a
            // contiguous run. When adding a test type, check that its number is not already
            // present, or it will appear in two groups.
            get
            {
                // Each test type number appears exactly once, so every listed test falls into a
                // single group. A duplicate would place a test in two groups. Numbers not listed,
                // such as 3, 10 or 13, have no entry, and a lookup for them finds nothing.
                List<TestTypesGrouping> lst = new() { 
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=4 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=5 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=7 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=8 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=12 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=46 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=47 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=48 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=16 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=17 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=14 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=15 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=41 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=68 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=43 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=70 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT1, EnmTestType=18 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT2, EnmTestType=39 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT2, EnmTestType=50 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT3, EnmTestType=55 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT3, EnmTestType=56 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT4, EnmTestType=1 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT5, EnmTestType=57 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT6, EnmTestType=0 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT7, EnmTestType=2 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT8, EnmTestType=6 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT9, EnmTestType=9 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT10, EnmTestType=20 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT11, EnmTestType=21 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT12, EnmTestType=23 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT13, EnmTestType=24 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT14, EnmTestType=25 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT14, EnmTestType=35 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT14, EnmTestType=42 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT14, EnmTestType=69 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT15, EnmTestType=26 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT16, EnmTestType=28 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT17, EnmTestType=29 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT18, EnmTestType=30 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT19, EnmTestType=31 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT20, EnmTestType=32 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT21, EnmTestType=34 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT21, EnmTestType=38 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT22, EnmTestType=37 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT22, EnmTestType=44 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT22, EnmTestType=71 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT23, EnmTestType=51 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT23, EnmTestType=52 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT23, EnmTestType=53 },
                new TestTypesGrouping() { GroupType=EnumGroupType.GT23, EnmTestType=54 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT24, EnmTestType=11 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT25, EnmTestType=36 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT26, EnmTestType=59 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT27, EnmTestType=60 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT28, EnmTestType=61 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT4, EnmTestType=63 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT23, EnmTestType=73 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT2, EnmTestType=74 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT13, EnmTestType=65 },

                new TestTypesGrouping() { GroupType=EnumGroupType.GT29, EnmTestType=66 },
                };

                // The caller receives its own new list, so adding, removing or editing rows there
                // does not change what the next read of this property returns.
                return lst;
            }
        }
    }

}
