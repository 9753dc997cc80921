/*
 * Calls each data-box function through Host.Call against ISDS.exe, which DataBoxServer starts once
 * for the whole class and stops when xUnit disposes it. A reply's first value is the result byte;
 * on success the service's code and message follow, then the job's values, where a list is sent as
 * its count followed by its items.
 */
using System;
using System.IO;
using System.Linq;
using MonS3DLL.Example;
using Xunit;

namespace MonS3DLL.Tests
{
    /// <summary>
    /// StandIn starts ISDS.exe and reinitialises the host before any test of the class runs.
    /// </summary>
    public sealed class DataBoxServer : StandIn { public DataBoxServer() : base("ISDS.exe") { } }

    /// <summary>The data-box jobs against stubs/servers/ISDS (user/pass owns box abc1234).</summary>
    public class DataBoxTests : IClassFixture<DataBoxServer>
    {
        /// <summary>
        /// The parameter goes unused; asking for it is what makes xUnit build the fixture.
        /// </summary>
        public DataBoxTests(DataBoxServer server) { }

        [Fact]
        public void Test_GoodLoginNamesTheBox_ABadOneIsRefusedByEveryCall()
        {
            // A good login answers with result 0, the code and message, then the box owner's name
            // and the box ID.
            Assert.Equal(new object[] { (byte)0, "0000", "Provedeno úspěšně.", "Alfa s.r.o.", "abc1234" }, Host.Call("FuncDatoveSchrankyTest", "user", "pass", 5000u));
            // The wrong password gives BadLogin in the first value for every function, whatever
            // arguments follow.
            Assert.Equal((byte)DatoveSchrankyResult.BadLogin, Host.Call("FuncDatoveSchrankyTest", "user", "bad", 5000u)[0]);
            Assert.Equal((byte)DatoveSchrankyResult.BadLogin, Host.Call("FuncDatoveSchrankyFindDataBox", "user", "bad", 5000u, "ghi9012")[0]);
            Assert.Equal((byte)DatoveSchrankyResult.BadLogin, Host.Call("FuncDatoveSchrankyCheckMessages", "user", "bad", 5000u)[0]);
            Assert.Equal((byte)DatoveSchrankyResult.BadLogin, Host.Call("FuncDatoveSchrankyGetDeliveryInfo", "user", "bad", 5000u, "1001")[0]);
            Assert.Equal((byte)DatoveSchrankyResult.BadLogin, Host.Call("FuncDatoveSchrankyCreateMessage", "user", "bad", 5000u, "def5678", "Invoice", "")[0]);
        }

        [Fact]
        public void FindDataBox_ByIDAndByQuery()
        {
            // Skip(3) drops the result, code and message, leaving the count of found boxes and the
            // single box's fields.
            Assert.Equal(new object[] { "array 1", "ghi9012", "Alfa Trade a.s.", "87654321", (byte)MonS3DLL.DatoveSchrankySearchService.tDbType.PO, 1 },
                Reply.Plain(Host.Call("FuncDatoveSchrankyFindDataBox", "user", "pass", 5000u, "ghi9012")).Skip(3).Take(6));
            // An empty ID switches to a search by the fields that follow; reply[3] is the count of
            // boxes found and reply[4] the first box's ID.
            var reply = Reply.Plain(Host.Call("FuncDatoveSchrankyFindDataBox", "user", "pass", 5000u, "", 1, new Count(0), "", "Alfa", "", "", "", "", "", "", new DateTime(1899, 1, 1)));
            Assert.Equal(new object[] { (byte)0, "array 1", "abc1234" }, new[] { reply[0], reply[3], reply[4] });
        }

        [Fact]
        public void CheckMessages_ListsTheReceivedMessages()
        {
            Assert.Equal(new object[] { (byte)0, "0000", "Provedeno úspěšně.", "array 1", new DateTime(2026, 3, 2, 9, 30, 0), "Beta a.s.", "Faktura 2026/15" },
                Reply.Plain(Host.Call("FuncDatoveSchrankyCheckMessages", "user", "pass", 5000u)));
        }

        [Fact]
        public void CreateMessage_ThenItsDeliveryInfo()
        {
            // A fresh GUID name keeps this attachment apart from other runs.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<invoice/>");
            var created = Host.Call("FuncDatoveSchrankyCreateMessage", "user", "pass", 5000u, "def5678", "Invoice", file);
            Assert.Equal((byte)0, created[0]);
            // An attachment path that does not exist gives FileError, not a service error.
            Assert.Equal((byte)DatoveSchrankyResult.FileError, Host.Call("FuncDatoveSchrankyCreateMessage", "user", "pass", 5000u, "def5678", "Invoice", file + ".none")[0]);
            // created[3] is the ID of the new message, which GetDeliveryInfo takes; its first four
            // values are result, code, message and a state byte.
            Assert.Equal(new object[] { (byte)0, "0000", "Provedeno úspěšně.", (byte)4 }, Host.Call("FuncDatoveSchrankyGetDeliveryInfo", "user", "pass", 5000u, (string)created[3]).Take(4));
            // Acceptance time, then delivery time.
            Assert.Equal(new object[] { new DateTime(2026, 3, 2, 10, 0, 0), new DateTime(2026, 3, 2, 9, 30, 0) }, Host.Call("FuncDatoveSchrankyGetDeliveryInfo", "user", "pass", 5000u, "1001").Skip(4));
        }
    }
}
