/*
 * Twenty-nine group types valued 0 to 28, each one below the number in its name: GT1 is 0 and GT29
 * is 28.
 */
namespace Model.Enums;

public enum EnumGroupType
{
    GT1 = 0,
    GT2 = 1,
    GT3 = 2,
    GT4 = 3,
    GT5 = 4,
    GT6 = 5,
    GT7 = 6,
    GT8 = 7,
    GT9 = 8,
    GT10 = 9,
    GT11 = 10,
    GT12 = 11,
    GT13 = 12,
    GT14 = 13,
    GT15 = 14,
    GT16 = 15,
    GT17 = 16,
    GT18 = 17,
    GT19 = 18,
    GT20 = 19,
    GT21 = 20,
    GT22 = 21,
    GT23 = 22,
    GT24 = 23,
    GT25 = 24,
    GT26 = 25,
    GT27 = 26,
    GT28 = 27,
    GT29 = 28,
}
