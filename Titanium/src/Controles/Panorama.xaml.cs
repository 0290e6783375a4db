/*
 * Lays out a menu of up to five columns, each holding at most three visible main buttons from
 * Principal, with each column's sub-panel getting the submenu items of the buttons placed in that
 * column. The load handler clears all ten panels and rebuilds the layout, so Principal must be
 * filled before the panel loads. Clicking a main button collapses the submenu items of every other
 * main button.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para Panorama.xaml
    /// </summary>
    public partial class Panorama : System.Windows.Controls.StackPanel
    {
        /// <summary>
        /// Main buttons in display order; the constructor starts the list empty, and a null list
        /// makes the load handler skip the layout.
        /// </summary>
        public List<PrincipalButton> Principal { get; set; }

        public Panorama()
        {
            Principal = new List<PrincipalButton>();
            InitializeComponent();
        }

        private void StackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            if (Principal == null) return;

            // Clearing first lets the same buttons be added again on a later load, since a WPF
            // element can belong to only one panel at a time.
            col1SubStackPanel.Children.Clear();
            col2SubStackPanel.Children.Clear();
            col3SubStackPanel.Children.Clear();
            col4SubStackPanel.Children.Clear();
            col5SubStackPanel.Children.Clear();

            col1StackPanel.Children.Clear();
            col2StackPanel.Children.Clear();
            col3StackPanel.Children.Clear();
            col4StackPanel.Children.Clear();
            col5StackPanel.Children.Clear();

            foreach (var button in Principal)
            {
                // Hidden or collapsed buttons take no slot. With seven buttons where the second is
                // collapsed, column 1 gets buttons 1, 3 and 4, and column 2 gets 5, 6 and 7. A
                // sixteenth visible button fits no column, so it is not shown and its submenu is
                // not added.
                if (button.Visibility != Visibility.Visible) continue;
                if (col1StackPanel.Children.Count < 3) col1StackPanel.Children.Add(button);
                else if (col2StackPanel.Children.Count < 3) col2StackPanel.Children.Add(button);
                else if (col3StackPanel.Children.Count < 3) col3StackPanel.Children.Add(button);
                else if (col4StackPanel.Children.Count < 3) col4StackPanel.Children.Add(button);
                else if (col5StackPanel.Children.Count < 3) col5StackPanel.Children.Add(button);

                // Finds the column the button was just placed in, so its submenu goes into the
                // sub-panel of that same column.
                if (col1StackPanel.Children.Contains(button))
                {
                    foreach (var j in button.SubMenu)
                        col1SubStackPanel.Children.Add(j);
                }
                else if (col2StackPanel.Children.Contains(button))
                {
                    foreach (var j in button.SubMenu)
                        col2SubStackPanel.Children.Add(j);
                }
                else if (col3StackPanel.Children.Contains(button))
                {
                    foreach (var j in button.SubMenu)
                        col3SubStackPanel.Children.Add(j);
                }
                else if (col4StackPanel.Children.Contains(button))
                {
                    foreach (var j in button.SubMenu)
                        col4SubStackPanel.Children.Add(j);
                }
                else if (col5StackPanel.Children.Contains(button))
                {
                    foreach (var j in button.SubMenu)
                        col5SubStackPanel.Children.Add(j);
                }

                // The clicked button is compared by reference and its own submenu is left
                // unchanged, so this handler does not make that submenu visible.
                button.Click += (o, args) =>
                {
                    var botaoAtual = o as PrincipalButton;

                    foreach (var bt in Principal.Where(p => p != botaoAtual))
                    {
                        foreach (var bts in bt.SubMenu)
                        {
                            bts.Visibility = Visibility.Collapsed;
                        }
                    }
                };
            }
        }
    }
}
