/*
 * Struct pairing a bool result with a message; its default is false and null.
 */
namespace Cash.Model.PCModel
{
    public struct ValidateResult
    {
        public bool result;
        public string msg;
    }
}
