/*
 * Answers date questions for the application: the database server's current time, the last day of
 * a month, and whether a day is a weekend or one of a set of named holidays. EhFeriado is the
 * core. It compares a date with the movable feasts from CalculaMoveis (Easter by a Gauss-style
 * formula, then Carnival and Corpus Christi offset from it) and with fixed month/day pairs, and
 * returns the holiday name or an empty string. DiaUtilProximo, DiaUtilFuturo and EhDiaUtil combine
 * that string with EhFimDeSemana to find or count working days.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Every member except DiaUtilFuturo is static, so that one method needs an instance of this
    /// class.
    /// </summary>
    public class GerenciadorData
    {
        // ObterDataHoraServidor - Informa a data e hora que o Mysql Server está
        public static DateTime? ObterDataHoraServidor()
        {
            // For a local server, the machine clock is used. This returns DateTime.Now, so the
            // time part is the current time, like SYSDATE below.
            if (Settings.Default.enderecoBanco.ToUpper() == SystemInformation.ComputerName.RemoveAcentos().ToUpper() ||
                Settings.Default.enderecoBanco.ToUpper() == "LOCALHOST") // Significa que o banco de dados esta no mesmo PC
            {
                return DateTime.Now; // O Tempo nesse caso, eu sei que vai usar o mesmo PC, logo usa o hora do PC
            }
            // Builds the connection from the server address and database name in Settings, plus
            // the user, password and port held by Login.
            MySqlConnection strDB_Conn = new MySqlConnection("server=" + Settings.Default.enderecoBanco + "; database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer);
            // A failed open shows up as a DbException and yields null. Other exception types are
            // not caught here.
            try { strDB_Conn.Open(); }  catch (System.Data.Common.DbException) { return null; }
            // An empty database name also yields null, but only after the connection has opened,
            // which is why it is closed first.
            if (string.IsNullOrEmpty(Settings.Default.nomeBanco))
            {
                strDB_Conn.Close();
                return null;
            }
            var comando = new MySqlCommand("SELECT SYSDATE()", strDB_Conn);
            comando.CommandType = System.Data.CommandType.Text;
            // The scalar is turned into text and parsed back below with DateTime.TryParse under
            // the current culture. Text that does not parse gives null instead of an exception.
            string dt = comando.ExecuteScalar().ToString();
            strDB_Conn.Close();
            DateTime dataDeRetorno;
            if (!DateTime.TryParse(dt, out dataDeRetorno)) return null;
            return dataDeRetorno;
        }
        public static DateTime UltimoDiaDoMes(DateTime data)
        {
            // A MinValue input returns MinValue. Otherwise the result is the month's last day at
            // midnight, e.g. 10 Feb 2024 gives 29 Feb 2024.
            return data.EstaNullOuMinValue() ? DateTime.MinValue : new DateTime(data.Year, data.Month, DateTime.DaysInMonth(data.Year, data.Month));
        }
        public static DateTime DiaUtilProximo(DateTime data, bool decrementaDiaUtil = false)
        {
            // Recurses one day at a time, forward by default or backward when decrementaDiaUtil is
            // true, until the day is neither a holiday nor a weekend. The time of day is kept.
            // Example: Saturday 7 Sep 2024 (a holiday) moves to Sunday 8 and then to Monday 9.
            if (EhFeriado(data) != "" || EhFimDeSemana(data))
                return DiaUtilProximo(data.AddDays(decrementaDiaUtil ? -1 : 1), decrementaDiaUtil);
            else
                return data;
        }
        /// <summary>
        /// Counts diasContar working days after diaInicial. A negative or zero count returns
        /// diaInicial unchanged, even if that day is not a working day.
        /// </summary>
        public  DateTime DiaUtilFuturo(DateTime diaInicial, int diasContar)
        {
            if (diasContar < 0) return diaInicial;
            DateTime diaTeste = diaInicial;
            for (int i = 0; i < diasContar; i++)
            {
                diaTeste = diaTeste.AddDays(1);
                // Searching backward, DiaUtilProximo returns the day unchanged only when it is a
                // working day, so i-- stops a non-working day from counting. Example: from a
                // Friday with 1, Saturday and Sunday are skipped and Monday is returned.
                if (DiaUtilProximo(diaTeste, true) != diaTeste) i--;
            }
            return diaTeste;
        }

        public static bool EhDiaUtil(DateTime data)
        {
            // Same test as DiaUtilProximo's stop condition: no holiday name and not Saturday or
            // Sunday.
            return (EhFeriado(data) == "" && !EhFimDeSemana(data));
        }
        public static bool EhFimDeSemana(DateTime data)
        {
            return ((data).DayOfWeek == DayOfWeek.Saturday || (data).DayOfWeek == DayOfWeek.Sunday);
        }
        public static bool EhDomingo(DateTime data)
        {
            return ((data).DayOfWeek == DayOfWeek.Sunday);
        }
        // Verifica se é Feriado e retorna vazio caso não seja e se for, informa o nome
        public static string EhFeriado(DateTime data)
        {
            DateTime[] varMoveis; // CALCULA OS DIAS MÓVEIS
            // BLOCO DAS DATAS MÓVEIS
            varMoveis = CalculaMoveis(data.ToString("yyyy"));
            // Index 0 is Easter, 1 Carnival and 2 Corpus Christi. Good Friday is Easter minus 2
            // and Ash Wednesday is Carnival plus 1. Comparisons use Date, so the time is ignored,
            // and the first match decides the name returned.
            if (varMoveis[0].Date == data.Date)
                return("PÁSCOA " + data.ToString("yyyy"));
            if (varMoveis[0].Date.AddDays(-2) == data.Date)
                return ("SEXTA-FEIRA SANTA " + data.ToString("yyyy"));
            if (varMoveis[1].Date == data.Date)
                return ("CARNAVAL " + data.ToString("yyyy"));
            if (varMoveis[1].Date.AddDays(1) == data.Date)
                return ("QUARTA-FEIRA DE CINZAS " + data.ToString("yyyy"));
            if (varMoveis[2].Date == data.Date)
                return ("CORPUS CHRISTI " + data.ToString("yyyy"));
            // BLOCO DAS DATAS FIXAS
            if (data.Date.Month == 1 && data.Date.Day == 1)
                return ("CONFRATERNIZAÇÃO UNIVERSAL " + data.ToString("yyyy"));
            if (data.Date.Month == 5 && data.Date.Day == 1)
                return ("DIA DO TRABALHO " + data.ToString("yyyy"));
            if (data.Date.Month == 9 && data.Date.Day == 7)
                return ("INDEPENDÊNCIA DO BRASIL " + data.ToString("yyyy"));
            if (data.Date.Month == 4 && data.Date.Day == 21)
                return ("DIA DE TIRADENTES " + data.ToString("yyyy"));
            if (data.Date.Month == 10 && data.Date.Day == 12)
                return ("DIA DE N. SRA. APARECIDA " + data.ToString("yyyy"));
            if (data.Date.Month == 11 && data.Date.Day == 15)
                return ("PROCLAMAÇÃO DA REPÚBLICA " + data.ToString("yyyy"));
            if (data.Date.Month == 11 && data.Date.Day == 2)
                return ("FINADOS " + data.ToString("yyyy"));
            if (data.Date.Month == 12 && data.Date.Day == 25)
                return ("NATAL " + data.ToString("yyyy"));
            return "";
        }
        /// <summary>
        /// Takes the year as text and reads its first four characters as an int, which matches the
        /// "yyyy" string that EhFeriado passes.
        /// </summary>
        private static DateTime[] CalculaMoveis(string Ano)
        {
            DateTime[] Moveis = new DateTime[3];
            int varAno = Convert.ToInt32(Ano.Substring(0, 4));
            int varN1, varN2;

            // The pair of constants changes with the century range noted in each branch. Any year
            // outside 1900-2299 uses the same pair as 1900-2099.
            if ((varAno >= 1900 & varAno <= 2099))
            {
                varN1 = 24;
                // 1900-2099
                varN2 = 5;
            }
            else if ((varAno >= 2100 & varAno <= 2199))
            {
                varN1 = 24;
                // 2100-2199
                varN2 = 6;
            }
            else if ((varAno >= 2200 & varAno <= 2299))
            {
                varN1 = 25;
                // 2200-2299
                varN2 = 7;
            }
            else
            {
                varN1 = 24;
                // DEMAIS ANOS
                varN2 = 5;
            }
            // a, b and c are the year's remainders by 19, 4 and 7. d falls in 0-29 and e in 0-6.
            int varA = varAno % 19;
            int varB = varAno % 4;
            int varC = varAno % 7;
            int varD = (19 * varA + varN1) % 30;
            int varE = (2 * varB + 4 * varC + 6 * varD + varN2) % 7;
            int varDia;
            int Varmes;
            // This is the Gauss rule for March versus April. Example: for 2024, a=10, b=0, c=1,
            // d=4, e=5, so d+e=9 and Easter is 9+22 = 31 March.
            if (varD + varE > 9)
            {
                varDia = (varD + varE - 9);
                Varmes = 4;
            }
            else
            {
                varDia = (varD + varE + 22);
                Varmes = 3;
            }
            // d+e ranges from 0 to 35, so Easter falls between 22 March (0+22) and 26 April
            // (35-9), and the DateTime is always valid.
            var Pascoa = new DateTime(varAno, Varmes, varDia);
            Moveis[0] = Pascoa;                  // p/ OBTER PASCOA
            // Easter minus 47 days is a Tuesday. For 2024 that is 31 March minus 47, which is 13
            // February.
            var Carnaval = Pascoa.AddDays(-47);
            Moveis[1] = Carnaval;                // p/ OBTER CARNAVAL
            // Easter plus 60 days is a Thursday. For 2024 that is 30 May.
            var CorpusChristi = Pascoa.AddDays(60);
            Moveis[2] = CorpusChristi;           // p/ OBTER CORPUS CHRISTI
            return Moveis;
        }
    }
}
