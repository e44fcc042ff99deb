/*
 * Renders relay states either as one packed number for file output or as two padded display rows.
 */
using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    public class RelayOutputService
    {
        /// <summary>
        /// Relay i contributes bit i, so with relays 0 and 2 on the number is 1 + 4 = 5, which is
        /// then handed to Conversion.IntToHex.
        /// </summary>
        public static string ParameterFileOutput(IRelay relay)
        {
            StringBuilder sb = new StringBuilder();
            int number = 0;
            List<IRelayObject> relayObjects = relay.RelayObjects;
            for(int i = 0; i < relayObjects.Count; i++)
            {
                // Only an option reading "on" sets a bit, after trimming and lowercasing. Every
                // other value, including "off", leaves the bit clear.
                if(relayObjects[i].Option.OptionValue.Trim().ToLower() == "on")
                {
                    number += (int)Math.Pow(2, i);
                }
            }
            sb.Append($", {Conversion.IntToHex(number)}");
            return sb.ToString();
        }

        public static string RelayUIOutput(IRelay relay)
        {
            // Relay indexes and their states are each padded to 10 characters, so every state sits
            // under its index in the two rows.
            int padSize = 10;
            string relays = "";
            string state = "";
            for (int i = 0; i < relay.RelayObjects.Count; i++)
            {
                relays += $"{i}".PadRight(padSize);
                // A null option value is shown as blank padding, which keeps the columns aligned.
                state += (relay.RelayObjects[i].Option.OptionValue != null ? relay.RelayObjects[i].Option.OptionValue : "").PadRight(padSize);
            }
            StringBuilder sb = new StringBuilder();
            sb.Append($"{relay.Label}");
            sb.Append($"{Environment.NewLine}\t{"Relay:".PadRight(padSize)}{relays}");
            sb.Append($"{Environment.NewLine}\t{"State:".PadRight(padSize)}{state}");
            return sb.ToString();
        }

    }
}
