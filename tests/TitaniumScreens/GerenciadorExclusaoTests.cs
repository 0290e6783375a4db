using System;
using System.Collections.Generic;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.TitaniumScreens
{
    // The delete button of the lists (ListaUsuarios and the others) asks GerenciadorExclusao, which runs every
    // RegraExclusao registered at start; a screen's rules need Login's connection (a WPF Window), so stand-in rules
    // in the same form are registered here.
    public class GerenciadorExclusaoTests
    {
        [Fact]
        public void RestricoesDasRegrasSeJuntamSobOTituloENadaImpedeOutroTipo()
        {
            var regras = new List<Func<object, string>>
            {
                item => item is string ? "Usado no Funcionário nº 1" : "",
                item => "  ",
                item => item is string ? "Usado no Departamento 2" : ""
            };
            GerenciadorExclusao.RegrasExclusao.AddRange(regras);
            try
            {
                Assert.Equal("As seguintes restrições impedem a exclusão do item:\n\nUsado no Funcionário nº 1\nUsado no Departamento 2",
                             GerenciadorExclusao.SolicitarExclusao("cargo"));
                Assert.Equal("", GerenciadorExclusao.SolicitarExclusao(42));
            }
            finally
            {
                regras.ForEach(r => GerenciadorExclusao.RegrasExclusao.Remove(r));
            }
        }
    }
}
