/*
 * Fits a straight line y = a·x + b to paired samples by ordinary least squares and returns the
 * slope and intercept as a tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class LeastSquaresMethod {
    //mx:xの平均
    //my:yの平均
    //rx:xの標準偏差
    //cov:xとyの共分散
    double mx;
    double my;
    double rx;
    double cov;

    //求める値
    //ry:yの標準偏差
    //a:直線の傾き
    //b:y軸との交点
    //t:推測値

    public Tuple<double, double> Calc(List<Int64> sizes, List<Int64> hps) {
        //xsとysは同じサイズ
        mx = sizes.Average();
        my = hps.Average();
        // mx and my must be set first, because standard_deviation and covariance read those
        // fields.
        rx = standard_deviation(sizes);
        cov = covariance(sizes, hps);

        //最小二乗法
        //xが全て同じなら傾きは0(yの平均)
        double a = rx == 0 ? 0 : cov / (rx * rx);
        double b = my - a * mx;
        //推測
        var t = new Tuple<double, double>(a, b);
        return t;
    }

    double standard_deviation(List<Int64> sizes) {
        double ry = 0;
        foreach (var size in sizes) {
            ry += (size - mx) * (size - mx);
        }

        ry /= sizes.Count();
        ry = System.Math.Sqrt(ry);
        return ry;
    }

    double covariance(List<Int64> sizes, List<Int64> hps) {
        double cov = 0;
        for (int i = 0; i < sizes.Count(); i++) {
            cov += (sizes[i] - mx) * (hps[i] - my);
        }

        cov /= sizes.Count();
        return cov;
    }
}
