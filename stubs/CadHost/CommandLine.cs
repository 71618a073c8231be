// Stand-in for the CAD's command line (the CAD system itself can't be had here): its prompts are
// answered on standard input, read at call time, as the CAD's acedGetPoint / acedEntSel answer them.
using System;
using System.Globalization;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace CadHost
{
    public static partial class Host
    {
        /// <summary>The CAD's return codes.</summary>
        public const int RTNORM = 5100, RTNONE = 5000, RTERROR = -5001, RTCAN = -5002, RTKWORD = -5005;
        /// <summary>InitializeUserInput flags the command line obeys: no null input; arbitrary input.</summary>
        public const int RSG_NONULL = 1, RSG_OTHER = 128;
        /// <summary>The word that cancels a prompt (the Esc key of the CAD).</summary>
        public const string CancelWord = "esc";

        /// <summary>Writes a message on the command line.</summary>
        public static void Prompt(string message)
        {
            Console.Out.WriteLine(message);
        }

        /// <summary>Asks for a point: "x,y" or "x,y,z", "@x,y" relative to the base point, or a keyword.</summary>
        public static int GetPoint(string message, string keywords, int flags, Point3d? basePoint, out Point3d point, out string result)
        {
            Point3d value = default(Point3d);
            int code = Ask(message, keywords, flags, "Point or option keyword required.", text => TryParsePoint(text, basePoint, out value), out result);
            point = value;
            return code;
        }

        /// <summary>Asks for an object of the drawing: its handle, maybe followed by the picked point.</summary>
        public static int GetEntity(Database database, string message, string keywords, int flags, out ObjectId id, out Point3d pickedPoint, out string result)
        {
            ObjectId objectId = ObjectId.Null;
            Point3d value = default(Point3d);
            result = null;
            int code = database == null ? RTERROR : Ask(message, keywords, flags, "*Invalid selection*", text =>
            {
                string[] parts = text.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                long handle;
                return long.TryParse(parts[0], out handle) && database.TryGetObjectId(handle, out objectId)
                    && (parts.Length == 1 || TryParsePoint(parts[1], null, out value));
            }, out result);
            id = objectId;
            pickedPoint = value;
            return code;
        }

        static int Ask(string message, string keywords, int flags, string invalid, Func<string, bool> parse, out string result)
        {
            string[] words = (keywords ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            while (true)
            {
                Console.Out.Write(words.Length == 0 || message.Contains("[") ? message + " " : message + " [" + string.Join("/", words) + "]: ");
                string text = Console.In.ReadLine();
                result = null;
                if (text == null || text.Trim().Equals(CancelWord, StringComparison.OrdinalIgnoreCase))
                {
                    Prompt("*Cancel*");
                    return RTCAN;
                }
                text = text.Trim();
                if (text.Length == 0 && (flags & RSG_NONULL) == 0)
                    return RTNONE;
                result = words.FirstOrDefault(w => w.Equals(text, StringComparison.OrdinalIgnoreCase));
                if (result != null)
                    return RTKWORD;
                if (text.Length > 0 && parse(text))
                    return RTNORM;
                if (text.Length > 0 && (flags & RSG_OTHER) != 0)
                {
                    result = text;
                    return RTKWORD;
                }
                Prompt(invalid);
            }
        }

        static bool TryParsePoint(string text, Point3d? basePoint, out Point3d point)
        {
            bool relative = text.StartsWith("@") && basePoint.HasValue;
            double[] xyz = new double[3];
            string[] parts = text.TrimStart('@').Split(',');
            point = default(Point3d);
            if (parts.Length < 2 || parts.Length > 3)
                return false;
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out xyz[i]))
                    return false;
            Point3d origin = relative ? basePoint.Value : Point3d.Origin;
            point = new Point3d(origin.X + xyz[0], origin.Y + xyz[1], origin.Z + xyz[2]);
            return true;
        }
    }
}
