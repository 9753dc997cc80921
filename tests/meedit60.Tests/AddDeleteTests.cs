using Xunit;

namespace meedit60.Tests
{
    public class AddDeleteTests
    {
        [Fact]
        public void AddField_PutsTheFieldInTagOrderInEveryRecord()
        {
            string source = Mrk.Write(Mrk.Two), field = @"=300  \\$a10 p.";
            string result = Mrk.Editor().AddField(ref source, ref field, meedit60.DEFAULT, out int count);
            Assert.Equal(2, count);
            Assert.Contains("=245  10$aFirst title /$cAnn Author.\n=300  \\\\$a10 p.\n=650", Mrk.Read(result));
            Assert.Contains("=245  10$aSecond title.\n=300  \\\\$a10 p.\n=500", Mrk.Read(result));
        }
    }
}
