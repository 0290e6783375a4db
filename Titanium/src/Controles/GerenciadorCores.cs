using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Cores do Titanium: o degradê dos botões para cada TitaniumCorFundo, a cor de texto que contrasta
    /// com um fundo e a paleta (Cores) que se escolhe, por exemplo, para os grupos de contatos.
    /// </summary>
    public class GerenciadorCores
    {
        /// <summary>As cores de TitaniumCorFundo (menos Transparente), pelo nome.</summary>
        public List<Cor> Cores { get; } = Enum.GetValues(typeof(TitaniumCorFundo)).Cast<TitaniumCorFundo>()
            .Where(c => c != TitaniumCorFundo.Transparente)
            .Select(c => new Cor(c.ToString(), new SolidColorBrush(CorDoFundo(c)))).ToList();

        public static Color CorDoFundo(TitaniumCorFundo corFundo)
        {
            switch (corFundo)
            {
                case TitaniumCorFundo.AzulNaval: return Color.FromRgb(0x00, 0x00, 0x80);
                case TitaniumCorFundo.Purpura: return Color.FromRgb(0x80, 0x00, 0x80);
                case TitaniumCorFundo.VerdeEscuro: return Color.FromRgb(0x00, 0x64, 0x00);
                case TitaniumCorFundo.Verde: return Color.FromRgb(0x00, 0x80, 0x00);
                case TitaniumCorFundo.Bordo: return Color.FromRgb(0x80, 0x00, 0x00);
                case TitaniumCorFundo.VerdeOliva: return Color.FromRgb(0x80, 0x80, 0x00);
                case TitaniumCorFundo.Laranja: return Color.FromRgb(0xFF, 0x8C, 0x00);
                case TitaniumCorFundo.Magenta: return Color.FromRgb(0xC0, 0x00, 0xC0);
                case TitaniumCorFundo.Amarelo: return Color.FromRgb(0xFF, 0xD7, 0x00);
                case TitaniumCorFundo.Cinza: return Color.FromRgb(0x80, 0x80, 0x80);
                case TitaniumCorFundo.VerdeLimao: return Color.FromRgb(0x32, 0xCD, 0x32);
                case TitaniumCorFundo.Vermelho: return Color.FromRgb(0xD0, 0x00, 0x00);
                case TitaniumCorFundo.VerdeMarinho: return Color.FromRgb(0x2E, 0x8B, 0x57);
                case TitaniumCorFundo.AzulCiano: return Color.FromRgb(0x00, 0x8B, 0x8B);
                case TitaniumCorFundo.AmareloClaro: return Color.FromRgb(0xFF, 0xF3, 0x8A);
                case TitaniumCorFundo.VerdeClaro: return Color.FromRgb(0x90, 0xEE, 0x90);
                case TitaniumCorFundo.Marrom: return Color.FromRgb(0x8B, 0x45, 0x13);
                case TitaniumCorFundo.AzulCeleste: return Color.FromRgb(0x87, 0xCE, 0xEB);
                case TitaniumCorFundo.AzulMarinho: return Color.FromRgb(0x00, 0x2B, 0x5C);
                case TitaniumCorFundo.LaranjaEscuro: return Color.FromRgb(0xCC, 0x55, 0x00);
                case TitaniumCorFundo.CinzaClaro: return Color.FromRgb(0xD3, 0xD3, 0xD3);
                case TitaniumCorFundo.MarromEscuro: return Color.FromRgb(0x5C, 0x33, 0x17);
                case TitaniumCorFundo.Salmao: return Color.FromRgb(0xFA, 0x80, 0x72);
                case TitaniumCorFundo.VerdeAzulado: return Color.FromRgb(0x00, 0x80, 0x80);
                case TitaniumCorFundo.LaranjaClaro: return Color.FromRgb(0xFF, 0xB3, 0x66);
                default: return Colors.Transparent;
            }
        }

        /// <summary>Preenche o degradê com a cor escolhida, da cor clara ao tom mais escuro, e o devolve.</summary>
        public static LinearGradientBrush AplicaCorButton(LinearGradientBrush degrade, TitaniumCorFundo corFundo)
        {
            var cor = CorDoFundo(corFundo);
            var escura = Color.FromArgb(cor.A, (byte)(cor.R * 0.7), (byte)(cor.G * 0.7), (byte)(cor.B * 0.7));
            degrade.GradientStops.Clear();
            degrade.GradientStops.Add(new GradientStop(cor, 0));
            degrade.GradientStops.Add(new GradientStop(escura, 1));
            return degrade;
        }

        /// <summary>Branco sobre fundos escuros e preto sobre fundos claros (ou transparentes).</summary>
        public static Brush ForegroundInversa(Brush fundo)
        {
            Color? cor = null;
            if (fundo is SolidColorBrush solido) cor = solido.Color;
            else if (fundo is GradientBrush degrade && degrade.GradientStops.Count > 0) cor = degrade.GradientStops[0].Color;
            if (cor == null || cor.Value.A < 128) return Brushes.Black;
            var luminancia = 0.299 * cor.Value.R + 0.587 * cor.Value.G + 0.114 * cor.Value.B;
            return luminancia < 140 ? Brushes.White : Brushes.Black;
        }
    }

    /// <summary>
    /// As mesmas operações de GerenciadorCores na forma de extensão dos pincéis (fundo.ForegroundInversa()).
    /// </summary>
    public static class Extensions
    {
        public static LinearGradientBrush AplicaCorButton(this LinearGradientBrush degrade, TitaniumCorFundo corFundo)
        {
            return GerenciadorCores.AplicaCorButton(degrade, corFundo);
        }

        public static Brush ForegroundInversa(this Brush fundo)
        {
            return GerenciadorCores.ForegroundInversa(fundo);
        }
    }
}
