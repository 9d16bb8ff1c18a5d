public class Converter {
    public Converter() {
    }

    public void Run() {
        //ディレクトリのセッティング
        {
            string[] elements = { "炎", "水", "風", "光", "闇" };
            foreach (var element in elements) {
                string path = System.IO.Directory.GetCurrentDirectory() + "/" + element;
                // The folder is wiped on each run because the files below are opened for append.
                // Keeping it would repeat every sample.
                if (System.IO.Directory.Exists(path))
                    System.IO.Directory.Delete(path, true);
                System.IO.Directory.CreateDirectory(path);
            }
        }
        {
            string[] elements = { "炎", "水", "風", "光", "闇" };
            foreach (var element in elements) {
                string filepath = System.IO.Directory.GetCurrentDirectory() + "/" + element + "/";
                //入力csv
                string csvPath = System.IO.Directory.GetCurrentDirectory() + "/data/" + element + ".csv";
                System.Console.WriteLine("now_open_csv : " + element + ".csv");

                var reader_csv = new System.IO.StreamReader(csvPath, System.Text.Encoding.GetEncoding("Shift_JIS"));

                //1行目は飛ばす
                reader_csv.ReadLine();

                while (reader_csv.Peek() >= 0) {
                    // Each row needs at least 13 columns, and 14 when column 12 is filled, or
                    // indexing throws.
                    var line = reader_csv.ReadLine().Split(',');
                    string str = "";
                    //各行の1番目
                    string file_name = line[0];

                    // Rows sharing a first column append to one file, gathering all samples of
                    // that enemy.
                    string path = filepath + file_name + ".txt";
                    //指定した文字で出力先の存在確認
                    if (!System.IO.File.Exists(path)) {
                        var fs = System.IO.File.Create(path);
                        fs.Close();
                    }
                    //txtファイルへの書き込みを開始
                    System.IO.StreamWriter writer_ = new System.IO.StreamWriter(path, true, System.Text.Encoding.GetEncoding("Shift_JIS"));

                    //モンスターがスポーンする広さ
                    string pos = line[9];
                    //モンスターのhp
                    string hp = line[10];
                    // Written as "size hp", the format Calculator parses.
                    str = pos + " " + hp;
                    writer_.WriteLine(str);

                    //ネットから持ってきた値を引っ張ってくる
                    if (line[12] != "") {
                        pos = line[12];
                        hp = line[13];
                        str = pos + " " + hp;
                        writer_.WriteLine(str);
                    }
                    //入力完了後にCloseすれば書き込めるのはそれまでの内容を保存する
                    writer_.Close();
                }
            }
        }
    }
}
