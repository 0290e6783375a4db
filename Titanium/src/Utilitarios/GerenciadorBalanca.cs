using System;
using System.IO.Ports;
using Titanium.Controles;

namespace Titanium.Utilitarios {
    public class GerenciadorBalanca {

        /// <summary>
        /// Tries up to three times to open the port and read a weight, each time for about six
        /// seconds. Returns the text as soon as it parses as an integer, otherwise whatever was
        /// last extracted, possibly "".
        /// </summary>
        public static String LerPesoBalanca(String modeloBalanca, String portaSerial, int baudRate, Parity paridade, int dataBits, StopBits stopBit) {
            // Variavel que guarda o PESO LIDO
            String pesoLido = ""; 
            // Cria Porta Serial
            SerialPort serial = null;
            // chanche de tentativas 
            short chanceTentativa = 3;
            while (chanceTentativa > 0) {
                if (serial != null && serial.IsOpen)
                    serial.Close();
                if (serial != null)
                    serial.Dispose();

                try {
                    serial = new SerialPort(portaSerial, baudRate, paridade, dataBits, stopBit);
                    serial.Open();

                    // PARA LER A TOLEDO PRIMEIRO DEVE-SE ENVIAR O COMANDO DE LEITURA, PARA INICIAR Uma leitura manual 
                    if (modeloBalanca == "TOLEDO 8217") {
                        // The TOLEDO 8217 has to be sent a read command before it answers.
                        serial.Write("\u0005");
                    }

                    // Le a porta serial
                    string pesoLidoSerial = "";
                    DateTime inicioTempo = DateTime.Now;

                    // Com este While embaixo fica lendo até 6 segundos para obter o peso
                    // pois ler a cada 1 segundo falhava..
                    int decorrido = 0;
                    while (decorrido < 6) {
                        // OBTER BYTES NÃO LIDOS
                        while (serial.BytesToRead > 0) {
                            // Each byte is turned into a char by its hex value, so 0x41 becomes
                            // 'A'.
                            String hex = $"{serial.ReadByte():X2} ";
                            pesoLidoSerial += Convert.ToChar(Convert.ToUInt32(hex.Substring(0, 2), 16)).ToString();
                        }
                        // Caso Não tenha extraido nada tente ler o buffer serial diretamente, ler serial working aqui
                        if (String.IsNullOrEmpty(pesoLidoSerial)) {
                            try {
                                // Tenta ler o buffer até 50000 vezes para obter o texto da leitura
                                for (int contaTempo = 0; contaTempo < 50000; contaTempo++) {
                                    pesoLidoSerial += serial.ReadExisting();
                                    if (!String.IsNullOrEmpty(pesoLidoSerial)) {
                                        break;
                                    }
                                }
                            } catch (Exception) {
                                throw;
                            }

                            MensagemAlerta.Exibe("Peso Lido" + pesoLidoSerial, CorFundo.AZUL);
                        }

                        // INTERPRETAR O PESO LIDO
                        // conforme a balança obter o peso lido
                        if (modeloBalanca == "RODOWT3000I") {
                            if (pesoLidoSerial.Contains("ST,GS,")) {
                                var posSt = pesoLidoSerial.LastIndexOf("ST,GS,");
                                // Takes the 8 characters that start 7 characters after the last
                                // "ST,GS," marker.
                                if (pesoLidoSerial.Length >= posSt + 15)
                                    pesoLido = pesoLidoSerial.Substring(posSt + 7, 8);
                            }
                        } else if (modeloBalanca == "TOLEDO 8217") {
                            // A TOLEDO FORNECE VARIOS TIPOS
                            // ☻ "STAB p/ TRABALHO COM DOIS VISORES, MAIS NUMERICOS"♥
                            // ☻ "pl."
                            // STAB: Peso inválido, CLEAR: Peso zerado, SAB:Negativo
                            // TODOS COMEÇAM COM ☻ e termina com ♥,
                            // COMEÇA OU TERMINA ENTÃO PASSO A USAR A BALANÇA (AB.. ST...)
                            if (pesoLidoSerial.StartsWith("\u0002 ")) {
                                // These parse rules run in order, and a later rule that applies
                                // overwrites the result of an earlier one.
                                pesoLido = pesoLidoSerial.Substring(2, 2) + pesoLidoSerial.Substring(5, 3);
                            }

                            if (pesoLidoSerial.StartsWith("\u0002") && pesoLidoSerial.EndsWith("\u0003")) {
                                pesoLido = pesoLidoSerial.Substring(1, 5);
                            }

                            if (pesoLidoSerial.StartsWith("\u0002") && pesoLidoSerial.EndsWith("\u0003")) {
                                pesoLido = pesoLidoSerial.Substring(1, pesoLidoSerial.Length - 2);
                            }
                        }
                        
                        // verifica se pesoLido é um numero
                        int numPesoLido = 0;
                        if (int.TryParse(pesoLido, out numPesoLido)) {
                            serial.Close();
                            serial.Dispose();
                            return pesoLido;
                        }
                        
                        // Seconds holds only the seconds part of the interval, which is enough
                        // here because the loop ends at 6.
                        decorrido = (DateTime.Now - inicioTempo).Seconds;
                    }
                } catch (Exception ex) {
                    // The failure is shown only on the last attempt. Earlier failures are retried
                    // silently.
                    if (chanceTentativa == 1) {
                        // Chances acabaram exibe aviso
                        MensagemAlerta.Exibe("Falha ao Conectar a Balança na porta " + portaSerial + "\nErro:" + ex.Message, CorFundo.CINZA);
                    }
                }

                serial.Close();
                serial.Dispose();
                chanceTentativa--;
            }

            return pesoLido;
        }
    }
}
