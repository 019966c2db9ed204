using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace RACSControllersSDK
{
    /// <summary>
    /// Codes of the events the SDK raises itself (EventPlace SYSTEM); they match the system event
    /// codes the data layer seeds (9 TCF communication failure, 10 TCO communication restored).
    /// </summary>
    public enum RacsEventCode : int { SFT_RaySemCommErr = 9, SFT_RaySemCommOk = 10 };

    /// <summary>
    /// One event of a controller or terminal. Its text form is the event-file line
    /// "T=dd-MM-yyyy HH:mm:ss; R=K05; C=1; D=code; U=user; A=tacode;" with an optional picture,
    /// "B=file" (a picture file) or "P=base64" (the picture itself, or NO_PICTURE).
    /// R holds the place (K internal, T external, S system) and the controller address.
    /// </summary>
    public class RACSEvent
    {
        const string DateFormat = "dd-MM-yyyy HH:mm:ss";

        public DateTime EventDate { get; private set; }
        public int SubsystemID { get; set; }
        public RACSEventSource EventPlace { get; private set; }
        public int ControllerID { get; private set; }
        public int UserID { get; private set; }
        public int EventCode { get; private set; }
        public int TACode { get; private set; }
        public PictureDescriptor Picture { get; private set; }

        public RACSEvent(DateTime eventDate, int subsystemId, RACSEventSource eventPlace, int controllerId, int userId, int eventCode, int taCode, PictureDescriptor picture)
        {
            EventDate = eventDate;
            SubsystemID = subsystemId;
            EventPlace = eventPlace;
            ControllerID = controllerId;
            UserID = userId;
            EventCode = eventCode;
            TACode = taCode;
            Picture = picture;
        }

        /// <summary>
        /// Parses an event line; fields it does not know are skipped. A line without a valid
        /// T= date throws FormatException.
        /// </summary>
        public RACSEvent(string line)
        {
            bool dated = false;
            foreach (string field in line.Split(';'))
            {
                int eq = field.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = field.Substring(0, eq).Trim();
                string value = field.Substring(eq + 1).Trim();
                switch (key)
                {
                    case "T":
                        EventDate = DateTime.ParseExact(value, DateFormat, CultureInfo.InvariantCulture);
                        dated = true;
                        break;
                    case "R":
                        if (value.Length > 0)
                        {
                            EventPlace = value[0] == 'K' ? RACSEventSource.INTERNAL_TERMINAL
                                : value[0] == 'T' ? RACSEventSource.EXTERNAL_TERMINAL
                                : value[0] == 'S' ? RACSEventSource.SYSTEM : RACSEventSource.UNKNOWN;
                            ControllerID = ParseInt(value.Substring(1));
                        }
                        break;
                    case "D": EventCode = ParseInt(value); break;
                    case "U": UserID = ParseInt(value); break;
                    case "A": TACode = ParseInt(value); break;
                    case "B":
                        if (File.Exists(value))
                            Picture = new PictureDescriptor(value, File.ReadAllBytes(value));
                        break;
                    case "P":
                        if (value != "NO_PICTURE" && value.Length > 0)
                            Picture = new PictureDescriptor(Path.GetTempFileName(), value);
                        break;
                }
            }
            if (!dated)
                throw new FormatException("No event date: " + line);
        }

        static int ParseInt(string s)
        {
            int v;
            int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
            return v;
        }

        public override string ToString()
        {
            string place = EventPlace == RACSEventSource.INTERNAL_TERMINAL ? "K"
                : EventPlace == RACSEventSource.EXTERNAL_TERMINAL ? "T"
                : EventPlace == RACSEventSource.SYSTEM ? "S" : "U";
            return string.Format(CultureInfo.InvariantCulture, "T={0}; R={1}{2:00}; C=1; D={3}; U={4}; A={5};",
                EventDate.ToString(DateFormat, CultureInfo.InvariantCulture), place, ControllerID, EventCode, UserID, TACode);
        }

        /// <summary>
        /// The line of ToString with the picture of evt appended as base64 (P=).
        /// </summary>
        public string ToStringWithPicture(RACSEvent evt)
        {
            byte[] picture = evt.Picture == null || evt.Picture.PictureFile == string.Empty ? null : evt.Picture.Picture;
            return string.Format("{0} P={1};", evt, picture == null ? "NO_PICTURE" : Convert.ToBase64String(picture));
        }
    }
}
