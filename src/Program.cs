/*
 * Builds answer.txt by joining each element's CSV rows with the HP figures that Calculator writes
 * to Calc/<element>.txt. Converter and Calculator run first, so those files exist when they are
 * read. Rows and HP entries are matched on their first field, and each joined line goes to both
 * the console and answer.txt.
 */
using System.Collections.Generic;

class Program {
    static void Main() {
        // Registers the code-page provider so that Encoding.GetEncoding("Shift_JIS"), used here
        // and in Calculator, can be resolved.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        new Converter().Run();
        new Calculator().Run();

        string[] csvPaths = new string[5];
        csvPaths[0] = System.IO.Directory.GetCurrentDirectory() + "/data/" + "闇" + ".csv";
        csvPaths[1] = System.IO.Directory.GetCurrentDirectory() + "/data/" + "炎" + ".csv";
        csvPaths[2] = System.IO.Directory.GetCurrentDirectory() + "/data/" + "光" + ".csv";
        csvPaths[3] = System.IO.Directory.GetCurrentDirectory() + "/data/" + "水" + ".csv";
        csvPaths[4] = System.IO.Directory.GetCurrentDirectory() + "/data/" + "風" + ".csv";

        string[] elements = { "闇", "炎", "光", "水", "風" };

        string path_ = System.IO.Directory.GetCurrentDirectory() + "/" + "answer" + ".txt";
        System.IO.StreamWriter writer_ = System.IO.File.CreateText(path_);

        for (int i = 0; i < 5; i++) {
            System.IO.StreamReader reader = new System.IO.StreamReader(csvPaths[i], System.Text.Encoding.GetEncoding("Shift_JIS"));
            string[] lines = reader.ReadToEnd().Split('\n');
            int size = lines.Length;
            List<string[]> datas = new List<string[]>();
            // Starts at 1 to skip the header row. The first line with no comma, such as the empty
            // string after a trailing newline, ends the rows.
            for (int x = 1; x < size; x++) {
                string[] sp = lines[x].Split(',');
                if (sp.Length == 1)
                    break;
                sp[5] = sp[5] != "" ? sp[5] : "1段";
                datas.Add(sp);
            }

            string path = System.IO.Directory.GetCurrentDirectory() + "/Calc/" + elements[i] + ".txt";
            System.IO.StreamReader reader2 = new System.IO.StreamReader(path);
            string[] lines2 = reader2.ReadToEnd().Split('\n');
            var dic = new Dictionary<string, int>();
            foreach (string line in lines2) {
                var datas2 = line.Split(' ');
                if (datas2.Length == 1)
                    break;
                var hp = int.Parse(datas2[2]);
                // Rounds to the nearest thousand, with halves going up: 12500 becomes 13000 and
                // 12499 becomes 12000.
                int hp_ = (int)System.Math.Round(hp / 1000d, System.MidpointRounding.AwayFromZero) * 1000;
                dic.Add(datas2[0], hp_);
            }
            foreach (string[] data in datas) {
                // The lookup throws KeyNotFoundException when a CSV name has no entry in the Calc
                // file.
                string str = data[0] + data[4] + data[5] + "【" + data[1] + "】HP" + dic[data[0]].ToString() + "/ﾘｰﾁ" + data[2] + "-" + data[3];
                System.Console.WriteLine(str);
                writer_.WriteLine(str);
            }
        }
        writer_.Close();
    }
}
