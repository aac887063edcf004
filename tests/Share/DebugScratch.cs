using de.ixvivia.Share.Objects.Objects;
using Xunit;
using Xunit.Abstractions;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class DebugScratch
    {
        private readonly ITestOutputHelper o;
        public DebugScratch(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void Scratch()
        {
            ShareDatabase.Use();
            var ea = EMailAdresse.AssureByEMailAdresse("Xa Yb <xa.yb@zz.example>");
            o.WriteLine($"ea {ea.Id} ap {ea.Ansprechperson?.Id} apmail {ea.Ansprechperson?.EMailAdresse} anz {ea.Ansprechperson?.Anzeige} vor {ea.Ansprechperson?.Vorname} dom {ea.Ansprechperson?.Domäne}");
            var ap = Object.ObjectsUsingSql<Ansprechperson>("select x.* from Ansprechperson x where x.Id=" + ea.Ansprechperson.Id);
            o.WriteLine($"db anz {ap[0].Anzeige} same {ReferenceEquals(ap[0], ea.Ansprechperson)}");
        }
    }
}
