/*
 * Plain data holder for an on-screen message: an image, a title, a body text, an integer key, and
 * an observable collection of TitaniumButton instances shown as its buttons.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.Entity;
using System.Windows.Controls;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class MensagemTela
    {
        public System.Windows.Media.ImageSource Imagem { get; set; }
        public string Titulo { get; set; }
        public string Texto { get; set; }
        public Int32 Chave { get; set; }
        public ObservableCollection<TitaniumButton> Botoes { get; set; }
    }

}
