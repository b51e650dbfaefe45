/*
 * Checks the EnumExtension helpers: lookups by short name, description or number, the display
 * texts and lists, conversion between enum types by member name, and accent removal.
 */
using LeitorTintometrico.Infraestructure;
using System;
using System.Collections.Generic;
using Xunit;
using static LeitorTintometrico.Infraestructure.Enums;

namespace LeitorTintometrico.Tests
{
    public class EnumExtensionTests
    {
        /// <summary>
        /// Shares the member names Green and Red with CorantesSherwinWilliams but has no Black, so
        /// Parse can map the first two by name and Black is expected to throw ArgumentException.
        /// </summary>
        private enum CoresBasicas { Green = 1, Red = 2 }

        [Fact]
        public void RotulosDosEnums()
        {
            // Short-name lookup matches the display short name RED COLOR, not the member name, so
            // "Red" falls back to DEFAULT.
            Assert.Equal(CorantesSherwinWilliams.Red, "RED COLOR".GetEnumByShortName<CorantesSherwinWilliams>());
            Assert.Equal(CorantesSherwinWilliams.DEFAULT, "Red".GetEnumByShortName<CorantesSherwinWilliams>());
            // A number is accepted as well: 9 is expected to give VMX.
            Assert.Equal(CorantesColorbraz.VMX, EnumExtension.GetEnumByShortName<CorantesColorbraz>(9));
            // An unknown short name gives the enum's zero value.
            Assert.Equal((MarcasTintas)0, "XYZ".GetEnumByShortName<MarcasTintas>());

            Assert.Equal(CorantesCoral.NO1, EnumExtension.GetEnumByDescription<CorantesCoral>("CONCENTRADO ACOTONE 720ML NO1 PRETO"));
            Assert.Equal(CorantesCoral.DEFAULT, EnumExtension.GetEnumByDescription<CorantesCoral>("DEFAULT"));
            // A nullable enum type argument still finds the member.
            Assert.Equal(MarcasTintas.SherwinWilliams, EnumExtension.GetEnumByDescription<MarcasTintas?>("Sherwin Williams"));
            Assert.Equal(CorantesColorbraz.DEFAULT, EnumExtension.GetEnumByDescription<CorantesColorbraz>(1));

            Assert.Equal("SW CORANTE RED", CorantesSherwinWilliams.Red.GetDisplayDescription());
            // For DEFAULT both display texts are expected to be its own name.
            Assert.Equal("DEFAULT", CorantesSherwinWilliams.DEFAULT.GetDisplayDescription());
            Assert.Equal("RED COLOR", CorantesSherwinWilliams.Red.GetDisplayShortName());
            Assert.Equal("DEFAULT", CorantesSherwinWilliams.DEFAULT.GetDisplayShortName());
            Assert.Equal(0, MarcasTintas.Coral.GetDisplayOrder());
            // Both lists are expected to hold the six brands in the same order.
            Assert.Equal(new[] { "Colorbraz", "Coral", "Sherwin Williams", "Maxvinil", "Lukscolor", "Brazilian" }, EnumExtension.GetDescriptionList<MarcasTintas>());
            Assert.Equal(new[] { "CBZ", "CRL", "SHW", "MXV", "LKS", "BRZ" }, EnumExtension.GetShortNameList<MarcasTintas>());
        }

        [Fact]
        public void Parse_ConvertePeloNomeDoMembro()
        {
            Assert.Equal(CoresBasicas.Red, CorantesSherwinWilliams.Red.Parse<CoresBasicas>());
            Array valores = new[] { CorantesSherwinWilliams.Green, CorantesSherwinWilliams.Red };
            Assert.Equal(new[] { CoresBasicas.Green, CoresBasicas.Red }, valores.Parse<CoresBasicas>());
            Assert.Equal(new[] { CoresBasicas.Red }, new List<Enum> { CorantesSherwinWilliams.Red }.Parse<CoresBasicas>());
            Assert.Throws<ArgumentException>(() => CorantesSherwinWilliams.Black.Parse<CoresBasicas>());
        }

        [Fact]
        public void RemoverAcentuacao_TiraOsAcentos()
        {
            // ã and ç lose their marks, as á does.
            Assert.Equal("Classicas Acao", "Clássicas Ação".RemoverAcentuacao());
        }
    }
}
