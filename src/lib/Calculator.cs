/*
 * Reduces each sample file in a directory named after an element to one line in
 * Actual/<element>.txt and one in Calc/<element>.txt. Each sample file holds lines of two
 * space-separated integers, a size and an HP. Actual gets the sample whose size is closest to
 * 1750. Calc gets either the only sample or the HP that LeastSquaresMethod predicts at size 1750.
 * Both output files are overwritten on every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class Calculator {
    public Calculator() {

    }

    public void Run() {

        //他モンスターセット推測に用いるスポーン濃度
        {
            string path = System.IO.Directory.GetCurrentDirectory() + "/" + "Actual";
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
        }

        //1750時点のhp
        {
            string path = System.IO.Directory.GetCurrentDirectory() + "/" + "Calc";
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
        }
        {
            string[] elements = { "炎", "水", "風", "光", "闇" };
            foreach (var element in elements) {
                string path = System.IO.Directory.GetCurrentDirectory() + "/" + "Actual" + "/" + element + ".txt";
                if (!System.IO.File.Exists(path)) {
                    var fs = System.IO.File.Create(path);
                    fs.Close();
                }
                path = System.IO.Directory.GetCurrentDirectory() + "/" + "Calc" + "/" + element + ".txt";
                if (!System.IO.File.Exists(path)) {
                    var fs = System.IO.File.Create(path);
                    fs.Close();
                }
            }
        }
        {
            string[] elements = { "炎", "水", "風", "光", "闇" };
            foreach (var element in elements) {
                System.Console.WriteLine("open -> " + element);

                var writers = new System.IO.StreamWriter[2];
                string path = System.IO.Directory.GetCurrentDirectory() + "/" + "Actual" + "/" + element + ".txt";
                // These writers truncate any earlier content, and both stay open until every file
                // of the element has been processed.
                writers[0] = new System.IO.StreamWriter(path);
                path = System.IO.Directory.GetCurrentDirectory() + "/" + "Calc" + "/" + element + ".txt";
                writers[1] = new System.IO.StreamWriter(path);

                path = System.IO.Directory.GetCurrentDirectory() + "/" + element;
                string[] files = System.IO.Directory.GetFiles(path);
                foreach (string filePath in files) {
                    //ファイル名指定(enemyName)
                    string filename = filePath.Split('/').Last().Split('.')[0];
                    string str = "";
                    //sizeの最小二乗法用
                    List<Int64> sizes = new List<Int64>();
                    //hpの最小二乗法用
                    List<Int64> hps = new List<Int64>();

                    System.IO.StreamReader reader = new System.IO.StreamReader(filePath, System.Text.Encoding.GetEncoding("Shift_JIS"));
                    // Starting at size 0 means the first sample replaces it unless that size is
                    // 3500 or more, since only a strictly smaller distance to 1750 wins. Ties keep
                    // the earlier line. Sizes 1600 and then 1800 give distances 150 and 50, so
                    // 1800 is kept.
                    Int64 nearest_size = 0;
                    Int64 nearest_hp = 0;
                    while (reader.Peek() > -1) {
                        Int64[] values = reader.ReadLine().Split(' ').Select(v => Int64.Parse(v)).ToArray();
                        sizes.Add(values[0]);
                        hps.Add(values[1]);
                        //1750に最も近い値を入れる
                        if (System.Math.Abs(1750 - nearest_size) > System.Math.Abs(1750 - values[0])) {
                            nearest_size = values[0];
                            nearest_hp = values[1];
                        }
                    }
                    //実際の濃度を保存
                    str = filename + " " + nearest_size.ToString() + " " + nearest_hp.ToString();
                    writers[0].WriteLine(str);

                    //1つの場合は値そのものを採用
                    str = filename;
                    // With one sample, the size written is the sample's own, not 1750. An empty
                    // file falls to the else branch, where Average on the empty lists throws.
                    if (sizes.Count() == 1) {
                        str = str + " " + sizes[0].ToString() + " " + hps[0].ToString();
                    } else {
                        LeastSquaresMethod lm = new LeastSquaresMethod();
                        //単回帰分析
                        Tuple<double, double> tuple = lm.Calc(sizes, hps);
                        //1750=1段 のhpを計算
                        Int64 hp = (Int64)System.Math.Ceiling(tuple.Item1 * 1750 + tuple.Item2);
                        //予測hpを保存
                        str = str + " 1750 " + hp.ToString();
                    }
                    writers[1].WriteLine(str);
                    // Pads with full-width spaces to a width of 12 characters; longer names get no
                    // padding.
                    int fill = 12 - filename.Length;
                    System.Console.Write(filename);
                    for (int i = 0; i < fill; i++)
                        System.Console.Write("　");
                    System.Console.WriteLine("-> ok");
                }
                writers[0].Close();
                writers[1].Close();
            }
        }
    }
}
