using Model.Enums;
using Model.TestType;
using Xunit;

namespace Tests
{
  public class ModelTests
  {
    // The row index is the EnumTestType value: each code's row starts with its name and carries
    // its resource text, every gap in the values is a blank separator row.
    [Fact]
    public void TestListRowsMatchCodesAndTexts()
    {
      var all = TestList.Get(true);
      Assert.Equal(76, all.Count);
      for (int i = 0; i < all.Count; i++)
      {
        if (Enum.IsDefined(typeof(EnumTestType), i))
        {
          var parts = all[i].Split(new[] { "\t " }, StringSplitOptions.None);
          Assert.Equal(((EnumTestType)i).ToString(), parts[0]);
          Assert.False(string.IsNullOrWhiteSpace(parts[1]), all[i]);
        }
        else
          Assert.Equal("", all[i].Trim());
      }
      Assert.Equal("CTY\t Continuity", all[(int)EnumTestType.CTY]);
      Assert.Equal("HPF\t High-Pot Filter", all[(int)EnumTestType.HPF]);
      Assert.Equal("IRF\t Insulation Resistance Filter", all[(int)EnumTestType.IRF]);

      // Without ShowAllTest the list stops after CTP.
      Assert.Equal(all.Take((int)EnumTestType.CTP + 1), TestList.Get(false));
    }
  }
}
