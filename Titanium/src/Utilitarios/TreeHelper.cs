using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Busca de controles na árvore visual/lógica: os pais e os filhos de um tipo.
    /// </summary>
    public static class TreeHelper
    {
        /// <summary>Primeiro ancestral do tipo T, ou null.</summary>
        public static T TryFindParent<T>(this DependencyObject filho) where T : DependencyObject
        {
            var pai = GetParent(filho);
            while (pai != null && !(pai is T))
                pai = GetParent(pai);
            return pai as T;
        }

        /// <summary>Pai visual; para elementos fora da árvore visual (ou de conteúdo), o pai lógico.</summary>
        public static DependencyObject GetParent(this DependencyObject filho)
        {
            if (filho == null) return null;
            if (filho is ContentElement conteudo)
            {
                var paiConteudo = ContentOperations.GetParent(conteudo);
                if (paiConteudo != null) return paiConteudo;
                return (conteudo as FrameworkContentElement)?.Parent;
            }
            var pai = (filho is Visual || filho is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetParent(filho) : null;
            return pai ?? (filho as FrameworkElement)?.Parent;
        }

        public static int GetChildrenCount(DependencyObject pai)
        {
            return pai is Visual || pai is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetChildrenCount(pai) : 0;
        }

        public static DependencyObject GetChild(DependencyObject pai, int indice)
        {
            return VisualTreeHelper.GetChild(pai, indice);
        }

        /// <summary>Todos os descendentes do tipo T, pela árvore visual e, onde ela ainda não existe, pela lógica.</summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject origem) where T : DependencyObject
        {
            if (origem == null) yield break;
            var vistos = new HashSet<DependencyObject>();
            var pendentes = new Stack<DependencyObject>();
            pendentes.Push(origem);
            while (pendentes.Count > 0)
            {
                var atual = pendentes.Pop();
                var filhos = new List<DependencyObject>();
                int total = GetChildrenCount(atual);
                for (int i = 0; i < total; i++) filhos.Add(GetChild(atual, i));
                foreach (var logico in LogicalTreeHelper.GetChildren(atual))
                    if (logico is DependencyObject d) filhos.Add(d);
                var novos = new List<DependencyObject>();
                foreach (var filho in filhos)
                {
                    if (!vistos.Add(filho)) continue;
                    novos.Add(filho);
                    if (filho is T t) yield return t;
                }
                for (int i = novos.Count - 1; i >= 0; i--) pendentes.Push(novos[i]);
            }
        }
    }
}
