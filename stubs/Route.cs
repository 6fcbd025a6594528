// 距離計算Webサービスのスタンドインの計算部分です。道路網はないため、地点間は大円距離 (直線) です。
using System;
using System.Collections.Generic;
using System.Linq;

namespace DcwsStub
{
    /// <summary>
    /// 地点列の距離、所要時間と巡回順を計算する静的クラスです。
    /// </summary>
    static class Route
    {
        /// <summary>
        /// 地球の半径 (m)
        /// </summary>
        const double EarthRadius = 6371000.0;

        /// <summary>
        /// 車の一定速度 (m/分)。時速36kmです。
        /// </summary>
        public const double CarMetresPerMinute = 600.0;

        /// <summary>
        /// 2地点間の大円距離 (m) を返します。座標は {経度, 緯度} の10進度です。
        /// </summary>
        public static double Distance(double[] a, double[] b)
        {
            double lat1 = a[1] * Math.PI / 180.0;
            double lat2 = b[1] * Math.PI / 180.0;
            double dLat = lat2 - lat1;
            double dLon = (b[0] - a[0]) * Math.PI / 180.0;
            double h = Math.Pow(Math.Sin(dLat / 2), 2) +
                Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * EarthRadius * Math.Asin(Math.Min(1.0, Math.Sqrt(h)));
        }

        /// <summary>
        /// 指定された順の、最初の地点からの累計距離 (m) を返します。最初の地点は0です。
        /// </summary>
        public static double[] RunningDistances(IList<double[]> points, IList<int> order)
        {
            var totals = new double[order.Count];
            for (int i = 1; i < order.Count; i++)
            {
                totals[i] = totals[i - 1] + Distance(points[order[i - 1]], points[order[i]]);
            }
            return totals;
        }

        /// <summary>
        /// 最初の地点を固定し、残りを最近傍法と2-opt法で並べ替えた地点順を返します。
        /// </summary>
        public static List<int> Optimize(IList<double[]> points)
        {
            var order = new List<int> { 0 };
            var rest = Enumerable.Range(1, points.Count - 1).ToList();
            while (rest.Count > 0)
            {
                var last = points[order[order.Count - 1]];
                int next = rest.OrderBy(i => Distance(last, points[i])).First();
                order.Add(next);
                rest.Remove(next);
            }

            // 終点は固定しないので、区間 i..j を反転したときの増減は両端の2区間だけで決まる
            bool improved = true;
            while (improved)
            {
                improved = false;
                for (int i = 1; i < order.Count - 1; i++)
                {
                    for (int j = i + 1; j < order.Count; j++)
                    {
                        double before = Distance(points[order[i - 1]], points[order[i]]);
                        double after = Distance(points[order[i - 1]], points[order[j]]);
                        if (j + 1 < order.Count)
                        {
                            before += Distance(points[order[j]], points[order[j + 1]]);
                            after += Distance(points[order[i]], points[order[j + 1]]);
                        }
                        if (after < before - 1e-6)
                        {
                            order.Reverse(i, j - i + 1);
                            improved = true;
                        }
                    }
                }
            }
            return order;
        }
    }
}
