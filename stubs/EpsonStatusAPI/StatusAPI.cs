// Stand-in for com.epson.pos.driver.StatusAPI (Epson printer status library, not served by NuGet): GeradorResumoCaixaDiario
// holds one but calls none of its members, so the class has none.
namespace com.epson.pos.driver
{
    public class StatusAPI
    {
    }
}
