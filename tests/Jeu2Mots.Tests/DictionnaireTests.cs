using System.IO;
using System.Text;
using System.Threading.Tasks;
using Dico;
using Xunit;

namespace Jeu2Mots.Tests
{
    public class DictionnaireTests
    {
        static async Task<DictionnaireTree> Charger(string lignes)
        {
            var dico = new DictionnaireTree();
            await dico.ChargeDico(new MemoryStream(Encoding.UTF8.GetBytes(lignes)));
            return dico;
        }

        [Fact]
        public async Task UnMotPersoRetireNEstPlusJouableSaufSIlEstAuDictionnaire()
        {
            var dico = await Charger("maison,Bâtiment\nmer,Eau salée\n");
            dico.AjoutePerso("Zèbre", "Rayé");
            dico.AjoutePerso("Maison", "Chez moi");
            Assert.True(dico.Contient("zebre"));

            dico.SupprimePerso(" ZÉBRE ");
            dico.SupprimePerso("MAISON");
            Assert.False(dico.Contient("zebre"));
            Assert.True(dico.Contient("maison"));
            Assert.Equal("Bâtiment", dico.Definition("maison"));
            Assert.Equal(0, dico.NombreMotsPerso);
            Assert.Throws<MotInconnu>(() => dico.SupprimePerso("zebre"));
        }
    }
}
