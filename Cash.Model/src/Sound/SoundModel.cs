/*
 * Carries a sound message with its amount, order number, terminal trace and terminal time, all as
 * strings.
 */
namespace Cash.Model.Sound
{
    public class SoundModel
    {
        public string msg { get; set; }

        public string money { get; set; }

        public string out_trade_no { get; set; }

        public string terminal_trace { get; set; }

        public string terminal_time { get; set; }


    }

    
}
