namespace NESTINGTOOL.Utils
{
    public static class GeometryUtils
    {
        /// <summary>
        /// 浮動小数点演算における僅かな誤差を許容するためのイプシロン値 (1.0e-3)。
        /// 座標比較や空間判定のクランプに使用される数値誤差対策の標準許容値です。
        /// </summary>
        public const double Epsilon = 0.001;

        /// <summary>
        /// 指定された配置領域 [pX, pY, pW, pH] が矩形 r と重なっているかどうかを、
        /// 浮動小数点演算の僅かな誤差（Epsilon値）を考慮して判定します。
        /// </summary>
        /// <param name="r">判定対象の矩形。</param>
        /// <param name="pX">配置領域の X 座標。</param>
        /// <param name="pY">配置領域の Y 座標。</param>
        /// <param name="pW">配置領域の幅。</param>
        /// <param name="pH">配置領域の高さ。</param>
        /// <returns>重なっている場合は true。それ以外は false。</returns>
        public static bool Intersect(Models.FreeRectangle r, double pX, double pY, double pW, double pH)
        {
            // Touching edges do not count as an overlap, because each comparison is narrowed by
            // Epsilon. For example, a region starting at X 100.0005 against a rectangle ending at
            // X 100 is not treated as intersecting.
            return pX < r.X + r.Width - Epsilon &&
                   pX + pW > r.X + Epsilon &&
                   pY < r.Y + r.Height - Epsilon &&
                   pY + pH > r.Y + Epsilon;
        }

        /// <summary>
        /// 指定されたパーツの [X, Y, Width, Height] が、矩形 outer の内部（境界を含む）に
        /// すべて完全に含まれているかどうかを、浮動小数点演算の僅かな誤差（Epsilon値）を考慮して判定します。
        /// </summary>
        /// <param name="inner">内側のパーツ。</param>
        /// <param name="outer">外側の役物パーツ。</param>
        /// <returns>完全に内包されている場合は true。それ以外は false。</returns>
        public static bool IsContained(Models.FreeRectangle inner, Models.FreeRectangle outer)
        {
            // Containment is widened by Epsilon on every side, so an inner edge up to 0.001
            // outside the outer rectangle still counts as inside. Inner extending 0.002 past the
            // outer edge does not.
            return inner.X >= outer.X - Epsilon &&
                   inner.Y >= outer.Y - Epsilon &&
                   inner.X + inner.Width <= outer.X + outer.Width + Epsilon &&
                   inner.Y + inner.Height <= outer.Y + outer.Height + Epsilon;
        }

    }
}
