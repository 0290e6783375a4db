// Stand-in for HandyControl: the XAML namespace the cashier's views name, and the namespaces its code opens.
using System.Windows.Markup;

[assembly: XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Controls")]
[assembly: XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Interactivity")]
[assembly: XmlnsPrefix("https://handyorg.github.io/handycontrol", "hc")]

namespace HandyControl.Tools { }
namespace HandyControl.Tools.Command { }
namespace HandyControl.Tools.Extension { }
