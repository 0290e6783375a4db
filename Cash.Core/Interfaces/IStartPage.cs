namespace Cash.Interfaces
{
    /// <summary>The start screen's steps: Ready (prepare), Start, Starting (the work while the bar fills), End (open the next window).</summary>
    public interface IStartPage
    {
        void Ready();

        void Start();

        void Starting();

        void End();
    }
}
