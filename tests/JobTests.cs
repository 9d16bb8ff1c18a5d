/*
 * Tests the converter, calculator, least-squares fit and whole program against files in a fresh
 * temporary folder. Each test makes that folder the current directory and reads the outputs back
 * from it, and the folder is deleted afterwards. Some tests copy the example data in, while others
 * write their own sample files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

//作業フォルダはプロセス全体のもの: 並列に走らせない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests : IDisposable {
    string home = System.IO.Directory.GetCurrentDirectory();
    /// <summary>
    /// Each test instance gets a new temporary folder, because xUnit creates one instance per test,
    /// so no test sees another's files.
    /// </summary>
    string work = System.IO.Directory.CreateTempSubdirectory().FullName;

    public JobTests() {
        // Registers code-page encodings, which .NET Core lacks by default, before any code under
        // test reads or writes files.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        System.IO.Directory.SetCurrentDirectory(work);
    }

    public void Dispose() {
        // Leaving the folder first lets it be deleted on platforms that refuse to remove the
        // current directory.
        System.IO.Directory.SetCurrentDirectory(home);
        System.IO.Directory.Delete(work, true);
    }

    void CopyExampleData() {
        // Going four levels up from the build output folder reaches the folder that holds
        // example/data.
        string data = System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../example/data");
        System.IO.Directory.CreateDirectory(work + "/data");
        foreach (string file in System.IO.Directory.GetFiles(data))
            System.IO.File.Copy(file, work + "/data/" + System.IO.Path.GetFileName(file));
    }

    string[] Sorted(string path) {
        // Ordinal sorting makes the comparison independent of the order in which the lines were
        // written.
        return System.IO.File.ReadAllLines(work + "/" + path).OrderBy(l => l, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void WholeProgramWritesTheSameAnswerEveryRun() {
        CopyExampleData();
        string[] expected = {
            "ゴースト2段【墓地】HP44000/ﾘｰﾁ5-8",
            "サラマンダー1段【火山】HP35000/ﾘｰﾁ3-5",
            "ユニコーン1段【森】HP80000/ﾘｰﾁ2-4",
            "スライム亜種2段【湖】HP36000/ﾘｰﾁ1-2",
            "スライム亜種2段【湖】HP36000/ﾘｰﾁ2-3",
            "ハーピー3段【山】HP13000/ﾘｰﾁ4-6",
        };
        // The second run works over the first run's outputs and must write the same answer.txt.
        for (int run = 0; run < 2; run++) {
            typeof(Converter).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal(expected, System.IO.File.ReadAllLines(work + "/answer.txt"));
        }
    }

    [Fact]
    public void ConvertGathersEachMonstersSamples() {
        CopyExampleData();
        new Converter().Run();
        Assert.Equal(new[] { "1000 20600", "2500 50600" }, System.IO.File.ReadAllLines(work + "/水/スライム.txt"));
        Assert.Equal(new[] { "1500 30000", "2000 40000" }, System.IO.File.ReadAllLines(work + "/炎/サラマンダー.txt"));
        Assert.Equal(new[] { "1800 12500" }, System.IO.File.ReadAllLines(work + "/風/ハーピー.txt"));
    }

    [Fact]
    public void EstimateTakesNearestSampleAndLeastSquaresAt1750() {
        foreach (string element in new[] { "炎", "水", "風", "光", "闇" })
            System.IO.Directory.CreateDirectory(work + "/" + element);
        System.IO.File.WriteAllText(work + "/炎/A.txt", "1000 10000\n2000 20000\n3000 40000\n");
        // At 1750, A's nearest sample is 2000 (250 away versus 750), and B has only one sample, so
        // both outputs use it unchanged.
        System.IO.File.WriteAllText(work + "/炎/B.txt", "1500 30000\n");
        new Calculator().Run();
        Assert.Equal(new[] { "A 2000 20000", "B 1500 30000" }, Sorted("Actual/炎.txt"));
        //15 * 1750 - 6666.67 = 19583.33 を切り上げ
        Assert.Equal(new[] { "A 1750 19584", "B 1500 30000" }, Sorted("Calc/炎.txt"));
    }

    [Fact]
    public void FitGivesSlopeAndIntercept() {
        //y = 2x + 3
        Tuple<double, double> tuple = new LeastSquaresMethod().Calc(new List<Int64> { 1, 2, 3, 4 }, new List<Int64> { 5, 7, 9, 11 });
        // Item1 is the slope and Item2 the intercept, each checked to 9 decimal places.
        Assert.Equal(2, tuple.Item1, 9);
        Assert.Equal(3, tuple.Item2, 9);
        //sizeが全て同じ: 傾き0、hpの平均
        tuple = new LeastSquaresMethod().Calc(new List<Int64> { 1800, 1800 }, new List<Int64> { 12500, 13500 });
        Assert.Equal(0, tuple.Item1, 9);
        Assert.Equal(13000, tuple.Item2, 9);
    }
}
