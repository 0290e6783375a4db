/*
 * Empty view model deriving from MvvmLight's ViewModelBase; it adds no members.
 */
using GalaSoft.MvvmLight;

namespace Cash.ViewModel.Pre
{
    public class PreNoFindResultControlVM : ViewModelBase
    {

    }
}
