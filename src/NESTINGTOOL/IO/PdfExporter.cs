/*
 * Turns a nesting result into an A4 PDF. BuildDocument adds one summary page from the analysis,
 * then one page per non-null layer of every block. Each layer page has a title bar, an info box, a
 * scaled drawing of the placed parts and cut lines, and a parts table that spills onto
 * continuation pages when it does not fit. SaveToPdf wraps this with an export check, path
 * building, saving and logging. Layout is planned in millimetres and converted to points only when
 * drawing, and the font resolver must be registered before any XFont is created.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Text;
using BlockSupport;
using NESTINGTOOL.Core;
using NESTINGTOOL.Core.Validation;
using NESTINGTOOL.Models;
using NESTINGTOOL.Analytics;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Fonts;

namespace NESTINGTOOL.IO;

/// <summary>
/// Holds no per-document state; the only shared state is the font resolver flag and the label font
/// cache.
/// </summary>
internal static class PdfExporter
{
    // ── 全体レイアウト定数（単位: mm）────────────────────────────────────────

    private const double PAGE_W_MM       = 210.0;
    /// <summary>
    /// A4 portrait; every page, including continuation pages, is sized from these two values.
    /// </summary>
    private const double PAGE_H_MM       = 297.0;
    private const double MARGIN_MM       = 15.0;
    /// <summary>
    /// Content width between the side margins; the table column widths add up to exactly this 180
    /// mm (40+20+20+18+15+35+32).
    /// </summary>
    private const double AVAIL_W_MM      = PAGE_W_MM - MARGIN_MM * 2;  // 180 mm

    private const double TITLE_H_MM      = 10.0;
    // 加工条件行を追加したため 38 mm に拡張（材料板内 加工条件の行を含む）
    private const double INFO_H_MM       = 28.0;  // 基本 (6行)
    /// <summary>
    /// DrawInfoPanel places its machining conditions row 24 mm below the box top with an 8 mm text
    /// box, so the taller box is needed whenever a layer detail is passed in.
    /// </summary>
    private const double INFO_MACH_H_MM  = 38.0;  // 加工機ON (9行)
    private const double GAP_MM          =  4.0;

    /// <summary>
    /// Space kept under the drawing for the scale text; DrawNestingLayout subtracts it from the
    /// height it gets before fitting the material.
    /// </summary>
    private const double SCALE_LABEL_H_MM = 5.0;
    /// <summary>
    /// Floor for the drawing area, so a tall info box or a large material never squeezes the
    /// drawing to nothing.
    /// </summary>
    private const double MIN_DRAWING_H_MM = 20.0;

    // 表ページボトマージン: 297 - 15 = 282 mm (A4 下端から 15mm)
    // 表ヘッダー: 7 mm, 表行: 5.5 mm/ 件, 備考: 5 mm (任意)

    private const double TABLE_HEADER_H_MM  = 7.0;
    /// <summary>
    /// These heights drive both the drawing in DrawPartsTable and the row counting in DrawPage, so
    /// changing how one uses them without the other makes rows run past the page bottom.
    /// </summary>
    private const double TABLE_ROW_H_MM     = 5.5;
    private const double TABLE_NOTE_H_MM    = 5.0;

    /// <summary>
    /// FitLabel steps from 9.0 down to 5.5 pt in 0.5 pt steps, eight sizes in all, and keeps 1 mm
    /// clear on each side of the part rectangle.
    /// </summary>
    private const double LABEL_FONT_MAX_PT = 9.0;
    private const double LABEL_FONT_MIN_PT = 5.5;
    private const double LABEL_FONT_STEP_PT = 0.5;
    private const double LABEL_MARGIN_MM   = 1.0;

    // 小スケールパーツ（パーツ可視化限界 3.5pt 未満）の最小可視サイズ
    private const double MIN_PART_VISUAL_PT = 3.5;

    // デフォルト UI フォント
    private const string JP_FONT = "Yu Gothic";

    // ── 色定義 ──────────────────────────────────────────────────────────────

    private static readonly XColor ColorNavy      = XColor.FromArgb(255,  44,  62,  80);
    private static readonly XColor ColorGridLine  = XColor.FromArgb(255, 200, 200, 200);
    private static readonly XColor ColorAltRow    = XColor.FromArgb(255, 242, 245, 249);
    private static readonly XColor ColorLabel     = XColor.FromArgb(255, 100, 100, 100);
    /// <summary>
    /// Alpha 80 matches the fill alpha of the per-ID colours, so parts without an ID look like the
    /// rest, only in a fixed blue.
    /// </summary>
    private static readonly XColor ColorPartFallback = XColor.FromArgb(80, 70, 130, 200);
    private static readonly XColor ColorMatBg     = XColor.FromArgb(255, 248, 248, 248);

    // ── 表ページカラム定義 ────────────────────────────────────────────────────

    private static readonly (string Title, double WmmFixed)[] Columns =
    [
        (StringTable.CachedString223(),  40.0),
        (StringTable.CachedString230(),  20.0),
        (StringTable.CachedString236(),  20.0),
        (StringTable.CachedString244(),  18.0),
        (StringTable.CachedString250(),  15.0),
        (StringTable.CachedString261(),     35.0),
        (StringTable.CachedString266(),      32.0),
    ];

    // ── PdfSharp フォントリゾルバ登録済みフラグ ──────────────────────────────

    private static volatile bool _fontResolverSet = false;
    /// <summary>
    /// Guards the one-time font resolver registration in EnsureFontResolver; the flag is volatile
    /// so the unlocked first check sees a completed registration.
    /// </summary>
    private static readonly object _fontLock = new();

    // ── フォントサイズ別 XFont キャッシュ ────────────────────────────────────
    // ConcurrentDictionary を使用し、parallel PDF 生成時のスレッド安全性を保証する。
    // XFont は immutable なため、複数ページで同一サイズの XFont を安全に再利用できる
    // （大規模品番でのフォント生成コスト削減）。

    private static readonly ConcurrentDictionary<double, XFont> _labelFontCache = new();

    /// <summary>
    /// Keyed by point size; FitLabel only asks for the eight sizes of its loop, built by the same
    /// repeated subtraction each time, so the cache stays small and equal sizes return the same
    /// XFont instance.
    /// </summary>
    private static XFont GetLabelFont(double size)
        => _labelFontCache.GetOrAdd(size, s => new XFont(JP_FONT, s));

    // ── エントリポイント ────────────────────────────────────────────────────

    internal static void SaveToPdf(LogicResult result, string basePath)
    {
        // The export check comes first, ahead of font setup, path building and drawing.
        ExportValidationGate.EnsureWritable(result, StringTable.GetString441());
        // BuildDocument calls this too; the second call returns at once on the flag.
        EnsureFontResolver();

        // The file name is based on the logic name, or on the logic code when the name is null.
        string path = DxfWriter.BuildExportPath(
            basePath,
            result.LogicName ?? result.LogicCode,
            StringTable.GetString403());

        // The whole document is built in memory before Save, so an exception while drawing means
        // Save is never reached.
        PdfDocument doc = BuildDocument(result);
        doc.Save(path);
        // Only the file name part of the path is logged.
        AppLogger.LogInfo(StringTable.GetString442() + Path.GetFileName(path));
    }

    // PDF生成ロジックを切り離し、UIから直接呼び出せるようにする
    internal static PdfDocument BuildDocument(LogicResult result)
    {
        // Kept here as well so UI callers that skip SaveToPdf still get the resolver registered
        // before the first XFont.
        EnsureFontResolver();
        var pdf       = new PdfDocument();
        // A null block list is treated as empty, which yields only the summary page, or no page at
        // all when the analysis is missing too.
        var blocks    = result.Blocks ?? new List<LayoutBlock>();

        // レイヤ加工内訳のルックアップを事前に構築 (layerId → LayerMachiningDetail)
        var layerDetailMap =
            result.Analysis?.LayerDetails
                ?.Where(d => d != null && d.LayerID != null)
                ?.GroupBy(d => d.LayerID)
                ?.ToDictionary(g => g.Key, g => g.First())
            ?? new Dictionary<string, LayerMachiningDetail>();

        // 加工考慮モードフラグ (UsedMachineConfig の MachineType が None なら通常モード)
        var cfg = result.UsedMachineConfig;
        // Machining mode is on only for a non-null config whose MachineType is not None; when off,
        // the summary page gets a null config and layer pages get no machining detail, so both use
        // the shorter layouts.
        bool machMode = cfg is { MachineType: not MachineType.None }
                        && cfg is not null;

        // The summary page is always the first page. With blocks but no analysis the build stops
        // with an exception; with neither, nothing is drawn here.
        if (result.Analysis != null)
            DrawSummaryPage(pdf, result.Analysis, machMode ? cfg : null,
                result.LogicName ?? result.LogicCode ?? StringTable.CachedString123(),
                result.InputSkippedCount,
                ExportValidationGate.ResolveUnplacedCount(result));
        else if (blocks.Count > 0)
            throw new InvalidOperationException(StringTable.GetString443());

        // Block and layer indices are the zero-based list positions; DrawTitleBar shows them plus
        // one. Null blocks, blocks without layers and null layers are skipped but still use up
        // their index, so numbering follows the list positions.
        for (int bi = 0; bi < blocks.Count; bi++)
        {
            var block = blocks[bi];
            if (block?.Layers == null) continue;

            for (int li = 0; li < block.Layers.Count; li++)
            {
                var layer = block.Layers[li];
                if (layer == null) continue;

                // The lookup map keeps the first detail per LayerID and drops entries with null
                // IDs; a layer with a null ID is looked up under the fallback string instead, so
                // it finds a detail only if one was stored under that key.
                layerDetailMap.TryGetValue(layer.LayerID ?? StringTable.CachedString123(), out var machDetail);
                // The material size passed here may be zero or negative; DrawPage then substitutes
                // the application defaults.
                DrawPage(pdf, result.LogicName ?? result.LogicCode ?? StringTable.CachedString123(),
                         layer, bi, li, machMode ? machDetail : null,
                         result.EffectiveMaterialWidth, result.EffectiveMaterialHeight);
            }
        }

        return pdf;
    }

    /// <summary>
    /// 入力不正スキップ件数と積み残し件数のいずれかが 1 件以上あれば部分配置とみなす。
    /// スキップ・積み残しがともに 0 のときのみ完全配置。
    /// </summary>
    internal static bool IsPartial(int inputSkippedCount, int unplacedCount)
    {
        // Example: 0 skipped and 3 unplaced gives 3, so the result is partial; 0 and 0 counts as
        // complete.
        return inputSkippedCount + unplacedCount > 0;
    }

    /// <summary>
    /// PDF表紙の配置結果パネルの全 6 行（left/right のキーと値の対）を構築する純粋なメソッド。
    /// PdfSharp に依存しない。
    /// </summary>
    internal static (string Key, string Value, string Key2, string Val2)[] BuildPlacementSummaryRows(
        AnalysisResult analysis,
        string logicName,
        int inputSkippedCount,
        int unplacedCount)
    {
        // The completion text is the only place the partial flag appears in the returned rows; the
        // panel title and the extra note lines are chosen by DrawSummaryPage.
        string completionText = IsPartial(inputSkippedCount, unplacedCount)
            ? StringTable.GetString445()
            : StringTable.GetString444();

        // Six rows of two key/value pairs; DrawSummaryPanel sizes the panel from the row count, 8
        // mm + 6 × 7 mm = 50 mm.
        return new (string, string, string, string)[]
        {
            (StringTable.GetString446(),
                string.IsNullOrEmpty(logicName) ? StringTable.GetString447() : logicName,
                StringTable.GetString448(),
                completionText),
            (StringTable.GetString449(), $"{inputSkippedCount}" + StringTable.GetString450(),
                StringTable.GetString451(), $"{unplacedCount}" + StringTable.GetString450()),
            (StringTable.GetString452(), analysis.WholeMaterialVolumeYield.ToString(StringTable.CachedString104()),
                StringTable.GetString453(), analysis.ProcessingRegionVolumeYield.ToString(StringTable.CachedString104())),
            (StringTable.GetString454(), $"{analysis.TotalBlocks}" + StringTable.GetString455(),
                StringTable.GetString456(), analysis.TotalRemnantZ.ToString(StringTable.GetString375()) + StringTable.GetString457()),
            (StringTable.GetString458(), $"{analysis.TotalParts}" + StringTable.GetString450(),
                StringTable.GetString459(), $"{analysis.TotalLayers}"),
            (StringTable.GetString460(), analysis.AverageYield.ToString(StringTable.CachedString104()),
                StringTable.GetString461(), analysis.AverageVolumeYield.ToString(StringTable.CachedString104())),
        };
    }

    /// <summary>
    /// 部分配置結果（スキップ・積み残しのいずれか 1 件でもある場合）であることを示す
    /// 表紙注記行を構築する純粋なメソッド。PdfSharp に依存しない。
    /// 欠落ゼロのときは空配列を返す（ノート行を描かない）。
    /// </summary>
    internal static string[] BuildPartialResultNotes(
        AnalysisResult analysis,
        int inputSkippedCount,
        int unplacedCount)
    {
        // Example: 95 placed parts, 2 skipped and 3 unplaced give missing = 5 and an expected
        // total of 100, and the first line reports 100, 5, 2 and 3 in that order.
        int missing = inputSkippedCount + unplacedCount;
        // An empty array makes DrawSummaryNotes draw nothing and return its start position
        // unchanged.
        if (missing <= 0) return [];

        // 配置済み件数に欠落件数を加えて本来の総数を求める
        int expectedTotal = analysis.TotalParts + missing;
        // Two lines: the counts line and a fixed follow-up line.
        return
        [
            StringTable.GetString462() + expectedTotal + StringTable.GetString463() + missing + StringTable.GetString464()
                + StringTable.GetString465() + inputSkippedCount + StringTable.GetString466() + unplacedCount + StringTable.GetString467(),
            StringTable.GetString468(),
        ];
    }

    // ── 分析サマリーページ ──────────────────────────────────────────────────

    private static void DrawSummaryPage(
        PdfDocument pdf, AnalysisResult analysis, MachiningConfig? config,
        string logicName, int inputSkippedCount, int unplacedCount)
    {
        // Formats minutes: 135 becomes 2 hours and 15 minutes from the integer parts of min/60 and
        // min%60, while 45.5 stays a single formatted value with the minutes suffix.
        string Fmt(double min) =>
            min >= 60 ? $"{(int)(min / 60)}" + StringTable.GetString531() + $"{(int)(min % 60)}" + StringTable.GetString532()
                      : min.ToString(StringTable.GetString375()) + StringTable.GetString530();

        // Same A4 size as the layer pages, set before the graphics context is opened on the page.
        var page   = pdf.AddPage();
        page.Width  = XUnit.FromMillimeter(PAGE_W_MM);
        page.Height = XUnit.FromMillimeter(PAGE_H_MM);

        // The graphics object is disposed when the method ends, including the early return when
        // there is no machining config.
        using var gfx = XGraphics.FromPdfPage(page);

        double x  = MmToPt(MARGIN_MM);
        double w  = MmToPt(AVAIL_W_MM);

        // ── 上部帯 ───────────────────────────────────────────────────────
        double barY  = MmToPt(MARGIN_MM);
        double barH  = MmToPt(TITLE_H_MM);
        // The heading differs with and without machining mode, and the logic name is appended
        // after a separator only when it is non-empty.
        string barTitle = config is not null ? StringTable.GetString470() : StringTable.GetString469();
        if (!string.IsNullOrEmpty(logicName)) barTitle += (StringTable.GetString471()) + logicName;
        gfx.DrawRectangle(new XSolidBrush(ColorNavy), x, barY, w, barH);
        gfx.DrawString(barTitle, new XFont(JP_FONT, 9.5, XFontStyleEx.Bold),
                       XBrushes.White,
                       new XRect(x + MmToPt(3), barY, MmToPt(120), barH),
                       XStringFormats.CenterLeft);
        // The print time is the local clock at build time, right-aligned 3 mm inside the bar.
        gfx.DrawString(DateTime.Now.ToString(StringTable.GetString473()),
                       new XFont(JP_FONT, 8.5),
                       new XSolidBrush(XColor.FromArgb(255, 180, 200, 220)),
                       new XRect(x, barY, w - MmToPt(3), barH), XStringFormats.CenterRight);

        // ── 主要指標テーブル ──────────────────────────────────────────────
        double tableY = 29.0;  // 上部帯直下から 1mm 間隔
        // Vertical position is tracked in mm and each helper returns the next free position.
        // Example without partial notes: the panel spans 29 to 79 mm, the gap moves to 83, four
        // fixed lines of 4.2 mm end at 99.8, and another gap gives 103.8 for the machining panels.
        var summaryRows = BuildPlacementSummaryRows(
            analysis, logicName, inputSkippedCount, unplacedCount);
        bool partial = IsPartial(inputSkippedCount, unplacedCount);
        // The panel title switches with the partial flag, using the same test as the rows.
        tableY = DrawSummaryPanel(gfx, x, w, tableY,
            partial ? StringTable.GetString475() : StringTable.GetString474(),
            summaryRows);

        tableY += 4;

        // ── 部分配置注記（欠損があるときのみ表示）─────────────────────────
        if (partial)
        {
            // Only for partial results; the two lines add 8.4 mm before the fixed report lines.
            tableY = DrawSummaryNotes(gfx, x, w, tableY,
                BuildPartialResultNotes(analysis, inputSkippedCount, unplacedCount));
        }

        // ── ロット報告の定型文 ──────────────────────────────────────────
        tableY = DrawSummaryNotes(gfx, x, w, tableY,
            StringTable.GetString476(),
            StringTable.GetString477(),
            StringTable.GetString478(),
            StringTable.GetString479());

        tableY += 4;

        // Without a config the page ends after the fixed notes; the machining and time panels
        // exist only in machining mode.
        if (config == null) return;

        // ── 加工条件テーブル ─────────────────────────────────────────────
        string machTypeName = config.MachineType switch
        {
            MachineType.BandSaw  => StringTable.GetString480(),
            MachineType.Waterjet => StringTable.GetString481(),
            MachineType.WireEDM  => StringTable.GetString482(),
            _                   => StringTable.GetString447(),
        };
        // The feed rate label depends on the machine type, with one label shared by band saw and
        // any other type.
        string speedLabel = config.MachineType switch
        {
            MachineType.Waterjet => StringTable.GetString483(),
            MachineType.WireEDM  => StringTable.GetString484(),
            _                   => StringTable.GetString485(),
        };

        // Three rows; the last leaves its right pair empty, and DrawSummaryPanel skips a pair
        // whose key is empty.
        tableY = DrawSummaryPanel(gfx, x, w, tableY, StringTable.GetString486(),
        [
            (speedLabel, config.FeedRate.ToString(StringTable.GetString380()) + StringTable.GetString487(), StringTable.GetString488(), machTypeName),
            (StringTable.GetString489(), config.SafetyFactor.ToString(StringTable.CachedString118()) + StringTable.GetString490(), StringTable.GetString491(), StringTable.GetString492() + config.CostPerMinute.ToString(StringTable.GetString375()) + StringTable.GetString493()),
            (StringTable.GetString494(), config.SetupTimePerLayer.ToString(StringTable.GetString375()) + StringTable.GetString495(), StringTable.CachedString123(), StringTable.CachedString123()),
        ]);

        // The panel below shows a placeholder for cost and time per part when TotalParts is 0, and
        // its returned bottom is discarded because nothing follows it.
        tableY += 4;

        // ── 推定時間テーブル ─────────────────────────────────────────────
        _ = DrawSummaryPanel(gfx, x, w, tableY, StringTable.GetString496(),
        [
            (StringTable.GetString497(), Fmt(analysis.TotalMachiningTime), StringTable.GetString498(), StringTable.GetString492() + analysis.TotalCost.ToString(StringTable.CachedString35())),
            (StringTable.GetString499(), Fmt(analysis.TotalPureProcessingTime), StringTable.GetString500(),
                analysis.TotalParts > 0 ? StringTable.GetString492() + analysis.CostPerPart.ToString(StringTable.CachedString35()) : StringTable.GetString447()),
            (StringTable.GetString501(), Fmt(analysis.TotalSetupTime), StringTable.GetString502(),
                analysis.TotalParts > 0 ? Fmt(analysis.TimePerPart) : StringTable.GetString447()),
            (StringTable.GetString503(), $"{analysis.TotalCuttingPasses}" + StringTable.GetString504(), StringTable.CachedString123(), StringTable.CachedString123()),
        ]);
    }

    // 分析サマリーページ専用の補足ノート描画（小フォント・左寄せ・縦積み）。
    // DrawSummaryPanel が持つ /2 の 2 列構造には依存しない純粋な追加描画で、既存の
    // 表呼び出し結果を変えない。
    private static double DrawSummaryNotes(
        XGraphics gfx, double x, double w, double startYMm, params string[] lines)
    {
        // Each line gets a 4.2 mm slot, inset 1 mm on both sides, in 6.5 pt grey text aligned left
        // and vertically centred.
        var noteFont = new XFont(JP_FONT, 6.5);
        var noteBr = new XSolidBrush(ColorLabel);
        // Positions stay in mm and are converted per line, so the returned value can be fed
        // straight into the next helper.
        double cy = startYMm;
        foreach (string text in lines)
        {
            gfx.DrawString(text, noteFont, noteBr,
                new XRect(x + MmToPt(1), MmToPt(cy), w - MmToPt(2), MmToPt(4.2)),
                XStringFormats.CenterLeft);
            cy += 4.2;
        }
        // Returns start + 4.2 × line count, e.g. 83 + 4 × 4.2 = 99.8 mm for four lines.
        return cy;
    }

    // サマリーページ用パネル描画ヘルパー。
    // タイトル行と、左右 2 列のキー/値からなるデータ行を描く。
    // 戻り値はパネル下端の位置 (mm)。
    private static double DrawSummaryPanel(
        XGraphics gfx,
        double x, double w, double startYMm,
        string title,
        (string Key, string Value, string Key2, string Val2)[] rows)
    {
        // Sizes are in mm; the panel height grows linearly with the row count.
        const double titleRowH = 8.0;
        const double dataRowH  = 7.0;
        double totalH = titleRowH + rows.Length * dataRowH;

        // Converted once to points for drawing; the returned bottom is computed in mm from
        // startYMm, so no conversion rounding leaks back to the caller.
        double y1 = MmToPt(startYMm), hP = MmToPt(totalH);
        const double labelWmm = 36.0;
        // Two equal halves: the left pair starts at x + 4 mm, the right pair at x + w/2 + 4 mm,
        // each with a 36 mm label column.
        double colW = w / 2;
        double px   = MmToPt(4), pL = MmToPt(labelWmm);

        var fLbl  = new XFont(JP_FONT, 7.5, XFontStyleEx.Bold);
        var fVal  = new XFont(JP_FONT, 8.0);
        var fBold = new XFont(JP_FONT, 8.5, XFontStyleEx.Bold);
        var brLbl = new XSolidBrush(ColorLabel);
        var brNav = new XSolidBrush(ColorNavy);

        // タイトル行
        gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(255, 240, 243, 248)),
                          x, y1, w, MmToPt(titleRowH));
        gfx.DrawString(StringTable.GetString505() + title, fLbl, brNav,
                       new XRect(x + px, y1 + MmToPt(2), w - px * 2, MmToPt(5.5)),
                       XStringFormats.CenterLeft);

        gfx.DrawLine(new XPen(ColorGridLine, 0.5),
                     x, y1 + MmToPt(titleRowH), x + w, y1 + MmToPt(titleRowH));

        // データ行
        double bodyY = y1 + MmToPt(titleRowH);
        // Row top = body start + i × 7 mm; every odd row is shaded and each row gets a thin rule
        // underneath.
        for (int i = 0; i < rows.Length; i++)
        {
            var (key, val, key2, val2) = rows[i];
            double ry = bodyY + i * MmToPt(dataRowH);

            if (i % 2 == 1)
                gfx.DrawRectangle(new XSolidBrush(ColorAltRow), x, ry, w, MmToPt(dataRowH));

            // Empty keys are skipped, which is how a row carries only one pair.
            if (!string.IsNullOrEmpty(key))
                DrawKV(gfx, x + px, ry, colW, MmToPt(dataRowH), pL,
                       fVal, fBold, brLbl, key, val);

            if (!string.IsNullOrEmpty(key2))
                DrawKV(gfx, x + colW + px, ry, colW, MmToPt(dataRowH), pL,
                       fVal, fBold, brLbl, key2, val2);

            gfx.DrawLine(new XPen(ColorGridLine, 0.2),
                         x, ry + MmToPt(dataRowH), x + w, ry + MmToPt(dataRowH));
        }

        // The middle divider runs from under the title row to the bottom, and the outline is drawn
        // last so it sits over the row fills.
        gfx.DrawLine(new XPen(ColorGridLine, 0.3),
                     x + colW, y1 + MmToPt(titleRowH), x + colW, y1 + hP);
        gfx.DrawRectangle(new XPen(ColorGridLine, 0.5), x, y1, w, hP);

        // パネル下端
        return startYMm + totalH;
    }

    // ── ページ本体 ──────────────────────────────────────────────────────────

    private static void DrawPage(
        PdfDocument pdf,
        string      logicName,
        LayoutLayer layer,
        int         blockIdx,
        int         layerIdx,
        LayerMachiningDetail? machDetail,
        double      materialWidth,
        double      materialHeight)
    {
        // Layer pages are planned top-down in mm: title bar at the margin, info box, drawing area,
        // then the parts table, with overflow rows moved to continuation pages added right after
        // this one.
        var page   = pdf.AddPage();
        page.Width  = XUnit.FromMillimeter(PAGE_W_MM);
        page.Height = XUnit.FromMillimeter(PAGE_H_MM);

        using var gfx = XGraphics.FromPdfPage(page);

        // ── 1. 基本レイアウト計算 ──────────────────────────────────────────

        // 情報ボックスの高さ（加工品モードなら拡張）
        double infoH = machDetail is not null ? INFO_MACH_H_MM : INFO_H_MM;

        // 部品テーブルの内容確認（先に計算して中段のリバランシングに使用）
        var rows = BuildTableRows(layer);
        // Rows are built first because the note row, needed when any row has a rotated part,
        // changes how many rows fit.
        bool hasNote = rows.Any(r => r.AnyRotated);
        double noteH = hasNote ? TABLE_NOTE_H_MM : 0;

        // 縦方向の動的・再配分計算
        double titleY = MARGIN_MM;
        double tBarY   = titleY;

        // Example: the info box starts at 15 + 10 + 4 = 29 mm and the drawing at 29 + 28 + 4 = 61
        // mm, or 71 mm with the 38 mm machining box.
        double infoY  = tBarY + TITLE_H_MM + GAP_MM;
        double splitY = infoY + infoH + GAP_MM;

        // Non-positive material sizes fall back to the application defaults; the same mW and mH go
        // to both the info box and the drawing.
        double mW = materialWidth > 0 ? materialWidth : AppConstants.MATERIAL_WIDTH;
        double mH = materialHeight > 0 ? materialHeight : AppConstants.MATERIAL_HEIGHT;
        
        // First guess: fit the material width to the 180 mm content width, so the ideal height is
        // material height × that factor plus the scale label.
        double scaleFactor = mW > 0 ? AVAIL_W_MM / mW : 1.0;
        double idealDrawingH = mH > 0 ? (mH * scaleFactor) + SCALE_LABEL_H_MM : MIN_DRAWING_H_MM;

        // ページの固定前後マージンを加味して配置エリアの最大枠を推計
        // 上部要素底面(splitY) → 仮スケール注釈区画(16.5mm) → パーツ表示(最低20mm) → 主表の開始点
        double maxAvailH = (297.0 - MARGIN_MM) - splitY - 16.5 - GAP_MM;
        // The bottom limit reserves 16.5 mm and a gap below the drawing for the table, i.e. 282 −
        // 61 − 16.5 − 4 = 200.5 mm in the basic layout. The result is then raised to at least 20
        // mm even if that passes the limit.
        double drawingH = Math.Max(Math.Min(idealDrawingH, maxAvailH), MIN_DRAWING_H_MM);

        double dynamicScaleFactor = scaleFactor;
        if (mH > 0)
        {
            // If the height cap is tighter than the width fit, the factor shrinks so the material
            // height fits; Min keeps the width limit and Max stops a negative factor. Example:
            // 1000 × 2000 mm gives a width factor 0.18 and an ideal 365 mm, capped to 200.5 mm, so
            // fitScale = 195.5 / 2000 = 0.09775.
            double fitScale = (drawingH - SCALE_LABEL_H_MM) / mH;
            // アスペクト比の維持とページ枠の内部イン＆アウト防止
            dynamicScaleFactor = Math.Min(scaleFactor, Math.Max(fitScale, 0.0));
            // Recomputed from the final factor so a short material leaves no unused space above
            // the table; the 20 mm floor still applies. In the example, 2000 × 0.09775 + 5 = 200.5
            // mm.
            drawingH = Math.Max(mH * dynamicScaleFactor + SCALE_LABEL_H_MM, MIN_DRAWING_H_MM);
        }

        // 部品伝票表開始点
        double tableY = splitY + drawingH + GAP_MM;
        // Table space left above the 282 mm bottom line; in the example, 61 + 200.5 + 4 = 265.5 mm
        // leaves 16.5 mm.
        double availTableH = (297.0 - MARGIN_MM) - tableY;

        // ── 2. 印刷可能な行数の輪廓決定 ────────────────────────────────────

        double fullNeeded = TABLE_HEADER_H_MM + rows.Count * TABLE_ROW_H_MM + noteH;  // mm
        // Rows are counted in mm with the same constants DrawPartsTable draws with, so this count
        // decides where rows split between pages.
        int rowsOnThisPage;

        // Everything, including the note row when needed, fits on this page.
        if (fullNeeded <= availTableH)
        {
            // ページ内に全行おさまる
            rowsOnThisPage = rows.Count;
        }
        else
        {
            // 備考行なしで収まる行数
            int maxNoNote = Math.Max((int)((availTableH - TABLE_HEADER_H_MM + 0.01) / TABLE_ROW_H_MM), 1);

            // maxNoNote is the row count without a note, at least 1, and +0.01 absorbs rounding so
            // an exact fit counts. If all rows fit only without the note, fewer rows are kept so
            // the note fits later. Example: with 50 mm free, 7 rows and a note need 50.5 mm; (50 −
            // 7 − 5 + 0.01) / 5.5 gives 6, so 6 rows stay and 1 moves on with the note.
            if (maxNoNote >= rows.Count)
            {
                // 備考行無しならば収まるケース（備考行込みで収まる行数を算出し、残りは 2 ページ目へ持ち越し）
                int fitNoNote = Math.Max(
                    (int)((availTableH - TABLE_HEADER_H_MM - noteH + 0.01) / TABLE_ROW_H_MM), 1);
                rowsOnThisPage = fitNoNote >= rows.Count ? rows.Count : fitNoNote;
            }
            else
            {
                // More rows than fit even without the note: fill this page and move the rest on.
                rowsOnThisPage = maxNoNote;
            }
        }

        // ── 3. 分析表示ページ描画 ──────────────────────────────────────────

        DrawTitleBar(gfx, logicName, blockIdx, layerIdx, MARGIN_MM);

        // 情報ボックス + レイアウト図
        DrawInfoPanel(gfx, layer, machDetail, infoY, infoH, mW, mH);
        // The separator lines sit 1.5 mm above the drawing and 2 mm above the table, inside the
        // gaps around them.
        DrawSeparator(gfx, splitY - 1.5);

        // DrawNestingLayout fits the material again within drawingH; the factor worked out above
        // only sizes this area.
        DrawNestingLayout(gfx, layer, splitY, drawingH, mW, mH);
        DrawSeparator(gfx, tableY - 2);

        // 部品伝票表（ページ1）
        bool hasContinuation = rowsOnThisPage < rows.Count;  // 継続ページがない場合のみ備考行を表示
        // The note row appears on this page only when all rows end here; otherwise it is left to
        // the last continuation page.
        DrawPartsTable(gfx, rows, 0, rowsOnThisPage, tableY,
                       hasNote && !hasContinuation);

        // ── 4. 連続行の安全なループ吐き出し ────────────────────────────────

        int drawn = rowsOnThisPage;
        // Continuation pages are numbered from 2, this page counting as 1.
        int contPage = 2;
        while (drawn < rows.Count)
        {
            int remaining = rows.Count - drawn;
            // Continuation tables start at 29 mm, directly under the title bar, and end at the
            // same 282 mm line: 253 mm, enough for (253 − 7 + 0.01) / 5.5 = 44 rows without a
            // note.
            const double contMaxH = 282.0 - 29.0; // 継続ページの表は 29mm から開始
            int maxNoNote = Math.Max((int)((contMaxH - TABLE_HEADER_H_MM + 0.01) / TABLE_ROW_H_MM), 1);

            bool showNoteOnContPage = false;
            int rowsCont;

            // When the rest fits without a note, the note is added if there is room; otherwise
            // fewer rows go on this page so the note lands on the next. Example with a 5 mm note:
            // 43 rows need 248.5 mm and go out with the note, but 44 rows need 254 mm, so 43 rows
            // go here and the last row goes with the note on the next page.
            if (remaining <= maxNoNote)
            {
                // 残行がすべて継続ページの備考無し案配置枠に余裕で入る
                // 画面表示修了の備考行案が収まるなら備考を含めて収める
                if (TABLE_HEADER_H_MM + remaining * TABLE_ROW_H_MM + noteH <= contMaxH)
                {
                    rowsCont = remaining;
                    showNoteOnContPage = true;
                }
                else
                {
                    // 備考行枠を確保して、さらに 1 行おさめる試算
                    rowsCont = Math.Max((int)((contMaxH - TABLE_HEADER_H_MM - noteH + 0.01) / TABLE_ROW_H_MM), 1);
                }
            }
            else
            {
                // 備考行無き仕組みの定型ローテーション
                rowsCont = maxNoNote;
            }

            // showNoteOnContPage is set only on the page that takes the final rows, and it is
            // combined with hasNote so layers without a rotated part never get the note.
            DrawContinuationPage(pdf, logicName, blockIdx, layerIdx, contPage,
                                 rows, drawn, rowsCont, showNoteOnContPage && hasNote);
            // Every branch yields at least one row, so each pass advances and the loop ends.
            drawn += rowsCont;
            contPage++;
        }
    }

    // ── 継続ページ（部品伝票のオーバーフロー）──────────────────────────────

    private static void DrawContinuationPage(
        PdfDocument               pdf,
        string                    logicName,
        int                       blockIdx,
        int                       layerIdx,
        int                       pageNum,
        List<PartsTableRow>       rows,
        int                       startIdx,
        int                       rowCount,
        bool                      showNote)
    {
        // Same A4 size as the first layer page.
        var page   = pdf.AddPage();
        page.Width  = XUnit.FromMillimeter(PAGE_W_MM);
        page.Height = XUnit.FromMillimeter(PAGE_H_MM);

        using var gfx = XGraphics.FromPdfPage(page);
        // The title bar repeats the block and layer numbers and adds this page number.
        DrawTitleBar(gfx, logicName, blockIdx, layerIdx, MARGIN_MM, contPageNum: pageNum);
        // 29 mm matches the start height DrawPage used when counting continuation rows.
        DrawPartsTable(gfx, rows, startIdx, rowCount, yMm: 29.0, showNote: showNote);
    }

    // ── タイトルバー ────────────────────────────────────────────────────────

    private static void DrawTitleBar(
        XGraphics gfx,
        string    logicName,
        int       blockIdx,
        int       layerIdx,
        double    yMm,
        int       contPageNum = 0)
    {
        // Both bar variants span the content width at the given height; only the right-hand text
        // differs.
        double x = MmToPt(MARGIN_MM);
        double y = MmToPt(yMm);
        double W = MmToPt(AVAIL_W_MM);
        double H = MmToPt(TITLE_H_MM);

        gfx.DrawRectangle(new XSolidBrush(ColorNavy), x, y, W, H);

        // 左: タイトル
        var fTitle = new XFont(JP_FONT, 9.5, XFontStyleEx.Bold);
        var fSub   = new XFont(JP_FONT, 8.5);
        gfx.DrawString(StringTable.GetString506(), fTitle, XBrushes.White,
                       new XRect(x + MmToPt(3), y, MmToPt(90), H), XStringFormats.CenterLeft);

        // 右: ロジック名と Block / Layer 番号（継続ページはページ番号も付加）
        string blockLayerInfo = contPageNum <= 0
            ? $"{logicName}{StringTable.GetString507()}{blockIdx + 1}{StringTable.GetString508()}{layerIdx + 1}"
            : $"{logicName}{StringTable.GetString507()}{blockIdx + 1}{StringTable.GetString508()}{layerIdx + 1}{StringTable.GetString509()}{contPageNum}{StringTable.GetString510()}";
        // Block and layer numbers are shown one-based; continuation pages also get the page
        // number. The text is right-aligned 3 mm from the bar end.
        gfx.DrawString(blockLayerInfo, fSub,
                       new XSolidBrush(XColor.FromArgb(255, 180, 200, 220)),
                       new XRect(x, y, W - MmToPt(3), H),
                       XStringFormats.CenterRight);
    }

    // ── 情報パネル（材料・層情報と加工条件行）──────────────────────────────

    private static void DrawInfoPanel(
        XGraphics gfx,
        LayoutLayer        layer,
        LayerMachiningDetail? machDetail,
        double yMm, double hMm,
        double matW, double matH)
    {
        // Two columns of three rows: the left shows thickness and the two yields, the right shows
        // print time, material size and placement count.
        double x = MmToPt(MARGIN_MM);
        double y = MmToPt(yMm);
        double W = MmToPt(AVAIL_W_MM);
        double H = MmToPt(hMm);

        gfx.DrawRectangle(new XPen(ColorGridLine, 0.5), x, y, W, H);

        // Half of the 180 mm content width; the right column starts at 90 + 4 mm.
        const double colW      = 180.0 / 2;
        const double rowH      =   7.0;
        const double labelW    =   4.0;   // 左パディング (mm)
        const double topPad    =   4.0;
        // Passed to DrawKV as the label column width, so values start 32 mm after the 4 mm inset
        // and get 90 − 32 − 4 = 54 mm.
        const double valWmm     =   32.0;  // ラベルカラム幅 (mm)

        var fLabel = new XFont(JP_FONT, 8.0);
        var fValue = new XFont(JP_FONT, 8.5, XFontStyleEx.Bold);
        var brLbl  = new XSolidBrush(ColorLabel);

        // 左列
        DrawKV(gfx, x + MmToPt(labelW),        y + MmToPt(topPad + rowH * 0),
               MmToPt(colW),   MmToPt(rowH), MmToPt(valWmm), fLabel, fValue, brLbl,
               StringTable.GetString511(), layer.Thickness.ToString(StringTable.GetString375()) + StringTable.GetString457());
        // Rows are 7 mm apart from a 4 mm top pad, so the third row ends at 4 + 21 = 25 mm, inside
        // the 28 mm box.
        DrawKV(gfx, x + MmToPt(labelW),        y + MmToPt(topPad + rowH * 1),
               MmToPt(colW),   MmToPt(rowH), MmToPt(valWmm), fLabel, fValue, brLbl,
               StringTable.GetString512(), layer.VolumeYield.ToString(StringTable.CachedString104()));
        DrawKV(gfx, x + MmToPt(labelW),        y + MmToPt(topPad + rowH * 2),
               MmToPt(colW),   MmToPt(rowH), MmToPt(valWmm), fLabel, fValue, brLbl,
               StringTable.GetString513(), layer.YieldRate.ToString(StringTable.CachedString104()));

        // 右列
        DrawKV(gfx, x + MmToPt(colW + labelW), y + MmToPt(topPad + rowH * 0),
               MmToPt(colW),   MmToPt(rowH), MmToPt(valWmm), fLabel, fValue, brLbl,
               StringTable.GetString514(), DateTime.Now.ToString(StringTable.GetString473()));
        DrawKV(gfx, x + MmToPt(colW + labelW), y + MmToPt(topPad + rowH * 1),
               MmToPt(colW),   MmToPt(rowH), MmToPt(valWmm), fLabel, fValue, brLbl,
               StringTable.GetString515(), matW.ToString(StringTable.GetString380()) + StringTable.GetString516() + matH.ToString(StringTable.GetString380()) + StringTable.GetString457());
        // A null placement list shows 0.
        DrawKV(gfx, x + MmToPt(colW + labelW), y + MmToPt(topPad + rowH * 2),
               MmToPt(colW),   MmToPt(rowH), MmToPt(valWmm), fLabel, fValue, brLbl,
               StringTable.GetString517(), $"{layer.Placements?.Count ?? 0}" + StringTable.GetString450());

        // 加工条件行
        if (machDetail is not null)
        {
            // Drawn 24 mm below the box top, with its text box from 25.5 to 33.5 mm; that is why
            // DrawPage gives this panel 38 mm in machining mode.
            double condY = y + MmToPt(24.0);

            // 薄い区切り線
            gfx.DrawLine(new XPen(XColor.FromArgb(255, 220, 220, 220), 0.3),
                         x + MmToPt(labelW), condY, x + W - MmToPt(labelW), condY);

            // One line of layer time, cost, passes and part count, each value followed by its unit
            // string.
            string condText =
                StringTable.GetString518() + machDetail.LayerTotalTime.ToString(StringTable.GetString375()) + StringTable.GetString519() +
                StringTable.GetString520() + machDetail.LayerCost.ToString(StringTable.CachedString35()) + StringTable.GetString521() +
                StringTable.GetString522() + $"{machDetail.CuttingPasses}" + StringTable.GetString523() +
                StringTable.GetString524() + $"{machDetail.PartCount}" + StringTable.GetString450();

            var fCond = new XFont(JP_FONT, 7.5);
            gfx.DrawString(condText, fCond,
                new XSolidBrush(XColor.FromArgb(255, 80, 80, 80)),
                new XRect(x + MmToPt(labelW), condY + MmToPt(1.5),
                          W - MmToPt(labelW * 2), MmToPt(8)),
                XStringFormats.CenterLeft);
        }
    }

    private static void DrawKV(
        XGraphics gfx, double x, double y,
        double colW, double rowH, double labelW,
        XFont fontLabel, XFont fontValue,
        XBrush brushLabel,
        string key, string value)
    {
        // The label gets a fixed suffix and is clipped to the label column; the value fills the
        // rest of the column less 4 mm, both left-aligned and vertically centred.
        gfx.DrawString(key + StringTable.GetString402(), fontLabel, brushLabel,
                       new XRect(x, y, labelW, rowH), XStringFormats.CenterLeft);
        gfx.DrawString(value, fontValue, XBrushes.Black,
                       new XRect(x + labelW, y, colW - labelW - MmToPt(4), rowH),
                       XStringFormats.CenterLeft);
    }

    // ── HSL → XColor 変換（hue: 0–360, saturation/lightness: 0–1）──────────

    private static XColor HslToXColor(double h, double s, double l, int alpha)
    {
        // Standard HSL to RGB: c is the chroma, x the middle component and m the lightness offset
        // added to all three channels.
        double c = (1 - Math.Abs(2 * l - 1)) * s;
        double x = c * (1 - Math.Abs((h / 60) % 2 - 1));
        double m = l - c / 2;
        double r, g, b;
        // Each branch covers a 60° sector; the third compares with AVAIL_W_MM, which is 180, so it
        // covers 120° to 180°.
        if      (h <  60) { r = c; g = x; b = 0; }
        else if (h < 120) { r = x; g = c; b = 0; }
        else if (h < AVAIL_W_MM) { r = 0; g = c; b = x; }
        else if (h < 240) { r = 0; g = x; b = c; }
        else if (h < 300) { r = x; g = 0; b = c; }
        else              { r = c; g = 0; b = x; }
        // Example: hue 137.508, saturation 0.60, lightness 0.72 gives c = 0.336, x ≈ 0.098, m =
        // 0.552, and the 120°–180° branch yields RGB (141, 226, 166).
        return XColor.FromArgb(alpha,
            (int)Math.Round((r + m) * 255),
            (int)Math.Round((g + m) * 255),
            (int)Math.Round((b + m) * 255));
    }

    // ── パーツIDごとに識別色を割り当てるマップを構築 ─────────────────────────
    // 137.508° は黄金角に近似した固定ステップ（隣り合う ID の色相を離す）。

    private static Dictionary<string, XColor> BuildPartIdColorMap(
        List<Placement> placements)
    {
        // Fill colours are translucent (alpha 80) so borders and cut lines stay visible over them.
        const int fillAlpha = 80;
        const double hueStep = 137.508;

        // 配置順で一意な PartID を出現順に収集
        var orderedIds = new List<string>();
        // IDs are compared without case, so "A1" and "a1" share one colour; the map uses the same
        // comparer for lookups.
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var p in placements)
        {
            if (string.IsNullOrEmpty(p.PartID)) continue;
            // Null or empty IDs get no entry and are drawn with ColorPartFallback.
            if (seen.Add(p.PartID)) orderedIds.Add(p.PartID);
        }

        var map = new Dictionary<string, XColor>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < orderedIds.Count; i++)
        {
            // Hues advance by the fixed step modulo 360: 0, 137.508, 275.016, 52.524 and so on, so
            // consecutive IDs land far apart on the wheel.
            double hue = (i * hueStep) % 360.0;
            map[orderedIds[i]] = HslToXColor(hue, 0.60, 0.72, fillAlpha);
        }
        return map;
    }

    // ── レイアウト図（配置パーツ・切断線）─────────────────────────────────

    private static void DrawNestingLayout(
        XGraphics gfx,
        LayoutLayer layer,
        double yMm, double hMm,
        double matW, double matH)
    {
        // The material is fitted again inside 180 mm × (hMm − 5 mm), keeping its aspect ratio, and
        // centred horizontally.
        double maxW = AVAIL_W_MM;
        double maxH = hMm - SCALE_LABEL_H_MM;

        // A drawing area no taller than the scale label leaves no room; a warning is logged and
        // nothing is drawn, not even the material box.
        if (maxH <= 0)
        {
            AppLogger.LogWarning(
                StringTable.GetString525() + hMm.ToString(StringTable.GetString375()) + StringTable.GetString526());
            return;
        }

        // Example: 1000 × 2000 mm material in a 200.5 mm area gives min(0.18, 0.09775) = 0.09775,
        // a 97.75 × 195.5 mm box starting at x = 15 + (180 − 97.75) / 2 = 56.125 mm.
        double scale = Math.Min(maxW / matW, maxH / matH);
        double drawW = matW * scale;
        double drawH = matH * scale;
        double drawX = MARGIN_MM + (maxW - drawW) / 2;

        double bx   = drawX, by = yMm;
        double bxPt = MmToPt(bx), byPt = MmToPt(by);
        double bwPt = MmToPt(drawW), bhPt = MmToPt(drawH);

        gfx.DrawRectangle(new XSolidBrush(ColorMatBg), bxPt, byPt, bwPt, bhPt);
        gfx.DrawRectangle(new XPen(XColor.FromArgb(255, 90, 90, 90), 0.8),
                          bxPt, byPt, bwPt, bhPt);

        if (layer.Placements != null)
        {
            // Colours are assigned per layer, so the same ID can get different colours on
            // different layers.
            var partIdColorMap = BuildPartIdColorMap(layer.Placements);

            var borderPen = new XPen(XColor.FromArgb(255, 50, 50, 50), 0.4);

            foreach (var p in layer.Placements)
            {
                if (p == null) continue;

                // Placement coordinates are material mm from the material's top-left corner,
                // scaled and converted to points; y grows downward as in XGraphics page space.
                double px = bxPt + MmToPt(p.X      * scale);
                double py = byPt + MmToPt(p.Y      * scale);
                double pw = MmToPt(p.Width          * scale);
                double ph = MmToPt(p.Height         * scale);

                // クリッピング計算
                double cx2 = Math.Min(px + pw, bxPt + bwPt);
                // Each rectangle is cut back to the material box; a part fully outside ends with
                // zero width or height and is skipped.
                double cy2 = Math.Min(py + ph, byPt + bhPt);
                px = Math.Max(px, bxPt);
                py = Math.Max(py, byPt);
                pw = Math.Max(cx2 - px, 0);
                ph = Math.Max(cy2 - py, 0);

                if (pw <= 0 || ph <= 0) continue;

                // A missing or unknown ID uses the fallback colour.
                XColor fillColor = !string.IsNullOrEmpty(p.PartID) &&
                                   partIdColorMap.TryGetValue(p.PartID, out var c)
                    ? c
                    : ColorPartFallback;

                // 小スケールパーツの可視化（MIN_PART_VISUAL_PT 未満）
                bool isSmallPart = pw < MIN_PART_VISUAL_PT || ph < MIN_PART_VISUAL_PT;
                // 3.5 pt is about 1.23 mm. A part under this in either direction is grown to at
                // least 3.5 pt there, centred on its clipped box, so it can spill slightly past
                // its true area.
                double visW = isSmallPart ? Math.Max(pw, MIN_PART_VISUAL_PT) : pw;
                double visH = isSmallPart ? Math.Max(ph, MIN_PART_VISUAL_PT) : ph;
                double visX = px + (pw - visW) / 2;
                double visY = py + (ph - visH) / 2;

                if (isSmallPart)
                {
                    // 小パーツ: 最小可視サイズに拡大＋上書き色で不透明塗りつぶし（ラベルは省略）
                    var dimFill = XColor.FromArgb(180, fillColor.R, fillColor.G, fillColor.B);
                    // Small parts get a stronger alpha of 180 in the same hue, no border and no
                    // label, then the loop moves on.
                    gfx.DrawRectangle(new XSolidBrush(dimFill), visX, visY, visW, visH);
                    continue;
                }

                // Fill first, border second, so the outline is on top.
                gfx.DrawRectangle(new XSolidBrush(fillColor), visX, visY, visW, visH);
                gfx.DrawRectangle(borderPen, visX, visY, visW, visH);

                // FitLabel measures text with this graphics object; a null text means no size fits
                // and the part stays unlabelled.
                var labelResult = FitLabel(gfx, p, visW, visH);
                if (labelResult.Text is not null)
                {
                    var labelFont = GetLabelFont(labelResult.Size);
                    var lines = labelResult.Text.Split('\n');
                    // Line height comes from the first line, or from a fallback string when that
                    // line is empty, and is used for every line.
                    double lineH = gfx.MeasureString(lines[0].Length > 0 ? lines[0] : StringTable.CachedString218(), labelFont).Height;

                    double centerX = visX + visW / 2;
                    double centerY = visY + visH / 2;

                    if (labelResult.Vertical)
                    {
                        // The transform is saved and restored around the rotation so later parts
                        // are drawn unrotated.
                        gfx.Save();
                        gfx.RotateAtTransform(-90, new XPoint(centerX, centerY));

                        // After the −90° turn around the centre, text runs along the part's
                        // height, so visH is the usable line width.
                        double effectiveW = visH; // Since we rotated
                        double marginPt = MmToPt(LABEL_MARGIN_MM);
                        double maxLineW = effectiveW - marginPt * 2;
                        double totalTextH = lineH * lines.Length;

                        // The text block is centred on the part centre in rotated space; each line
                        // gets its own rect and is centred in it.
                        double blockY = centerY - totalTextH / 2;
                        double blockX = centerX - effectiveW / 2 + marginPt;

                        for (int i = 0; i < lines.Length; i++)
                        {
                            if (string.IsNullOrEmpty(lines[i])) continue;

                            var lineRect = new XRect(
                                blockX,
                                blockY + i * lineH,
                                maxLineW,
                                lineH);

                            gfx.DrawString(lines[i], labelFont, XBrushes.Black, lineRect, XStringFormats.Center);
                        }

                        gfx.Restore();
                    }
                    else
                    {
                        // Horizontal labels are centred in the area left after the 1 mm margin on
                        // all sides; empty lines are skipped but still take their slot.
                        double totalTextH = lineH * lines.Length;
                        double marginPt = MmToPt(LABEL_MARGIN_MM);
                        double maxLineW = visW - marginPt * 2;

                        double blockY = visY + marginPt + (visH - 2 * marginPt - totalTextH) / 2;
                        double blockX = visX + marginPt;

                        for (int i = 0; i < lines.Length; i++)
                        {
                            if (string.IsNullOrEmpty(lines[i])) continue;

                            var lineRect = new XRect(
                                blockX,
                                blockY + i * lineH,
                                maxLineW,
                                lineH);

                            gfx.DrawString(lines[i], labelFont, XBrushes.Black,
                                           lineRect,
                                           XStringFormats.Center);
                        }
                    }
                }
            }
        }

        // 切断線（材料枠でクリッピング）
        if (layer.CutLines?.Count > 0)
        {
            // Cut lines are drawn after all parts so they sit on top, dashed and semi-transparent
            // red.
            var cutPen = new XPen(XColor.FromArgb(200, 180, 30, 30), 0.5)
                         { DashStyle = XDashStyle.Dash };
            foreach (var line in layer.CutLines)
            {
                // Each end point is clamped to the material box on both axes, separately.
                double cx1 = Math.Clamp(bxPt + MmToPt(line.X1 * scale), bxPt, bxPt + bwPt);
                double cy1 = Math.Clamp(byPt + MmToPt(line.Y1 * scale), byPt, byPt + bhPt);
                double cx2 = Math.Clamp(bxPt + MmToPt(line.X2 * scale), bxPt, bxPt + bwPt);
                double cy2 = Math.Clamp(byPt + MmToPt(line.Y2 * scale), byPt, byPt + bhPt);
                // Lines that collapse to a single point after clamping are skipped.
                if (cx1 == cx2 && cy1 == cy2) continue; // 退化（始点==終点）
                gfx.DrawLine(cutPen, cx1, cy1, cx2, cy2);
            }
        }

        // 倍率表記
        string scaleText = !(scale >= 1.0)
            ? StringTable.GetString527() + (1.0 / scale).ToString(StringTable.CachedString118())
            : StringTable.GetString528();

        // The scale text sits 1 mm below the material box, right-aligned; for scales below 1 it
        // shows the reciprocal, e.g. 1 / 0.09775 ≈ 10.23, otherwise a fixed text.
        var scaleRect = new XRect(bxPt, byPt + bhPt + MmToPt(1), bwPt, MmToPt(4));
        gfx.DrawString(scaleText, new XFont(JP_FONT, 7.0),
                       new XSolidBrush(ColorLabel), scaleRect,
                       XStringFormats.CenterRight);
    }
    /// <summary>
    /// Aggregates a layer's placements into table rows, one per distinct combination of ID,
    /// thickness, oriented width and height, order number and lot number, sorted by part ID.
    /// </summary>
    private static List<PartsTableRow> BuildTableRows(LayoutLayer layer)
    {
        // Null or empty lists give no rows; DrawPage then needs only the header height and
        // DrawPartsTable returns at once.
        if (layer.Placements is null || layer.Placements.Count == 0)
            return [];

        // Width and height in the key are swapped for rotated placements and rounded to 2
        // decimals, as is thickness, so a rotated and an unrotated placement end in one row when
        // their shown sizes match; null strings become the fallback string so they group together.
        return layer.Placements
            .Where(p => p != null)
            // 部品ID・板厚・寸法・受注番号・ロットNOで集約
            .GroupBy(p => (
                PartID:      p.PartID      ?? StringTable.CachedString123(),
                Thick:       Math.Round(p.ActualThickness, 2),
                PartW:       Math.Round(p.IsRotated ? p.Height : p.Width, 2),
                PartH:       Math.Round(p.IsRotated ? p.Width : p.Height, 2),
                OrderNo:     p.OrderNo     ?? StringTable.CachedString123(),
                LotNo:       p.LotNo       ?? StringTable.CachedString123()))
            .Select(g =>
            {
                // 配置 Width/Height はクローン時の固定サイズ。反転状態を反映させる
                var first  = g.First();
                // The row takes the unrounded oriented size of the first placement in the group,
                // while thickness comes from the rounded key.
                double tableW = first.IsRotated ? first.Height : first.Width;
                double tableH = first.IsRotated ? first.Width : first.Height;
                // Count is the group size; AnyRotated is true if any placement in the group is
                // rotated, which marks the count cell and turns on the note row.
                return new PartsTableRow(g.Key.PartID, tableW, tableH, g.Key.Thick,
                                   g.Count(), g.Any(p => p.IsRotated),
                                   g.Key.OrderNo, g.Key.LotNo);
            })
            .OrderBy(r => r.PartId)
            .ToList();
    }

    // ── 部品伝票表（指定行数だけ）──────────────────────────────────────────

    private static void DrawPartsTable(
        XGraphics      gfx,
        List<PartsTableRow> rows,
        int            startIdx,
        int            rowCount,
        double         yMm,
        bool           showNote)
    {
        // For zero rows nothing at all is drawn, not even the header.
        if (rowCount <= 0) return;

        double tableX = MmToPt(MARGIN_MM);
        double tableY = MmToPt(yMm);
        double tableW = MmToPt(AVAIL_W_MM);

        var fHead  = new XFont(JP_FONT, 7.5, XFontStyleEx.Bold);
        var fBody  = new XFont(JP_FONT, 7.5);
        var fNote  = new XFont(JP_FONT, 7.0);
        var penG   = new XPen(ColorGridLine, 0.3);
        var penBot = new XPen(XColor.FromArgb(255, 120, 120, 120), 0.5);

        // Heights come from the same mm constants DrawPage used to count rows.
        double headerRowH = MmToPt(TABLE_HEADER_H_MM);
        double dataRowH   = MmToPt(TABLE_ROW_H_MM);

        // ヘッダー
        gfx.DrawRectangle(new XSolidBrush(ColorNavy), tableX, tableY, tableW, headerRowH);

        // Column positions accumulate from the fixed widths; each cell gets 1.5 mm of padding on
        // both sides.
        double cx = tableX;
        foreach (var (title, wmm) in Columns)
        {
            var r = new XRect(cx + MmToPt(1.5), tableY, MmToPt(wmm) - MmToPt(3), headerRowH);
            gfx.DrawString(title, fHead, XBrushes.White, r, XStringFormats.CenterLeft);
            cx += MmToPt(wmm);
        }

        // 本体行
        double rowY = headerRowH;
        // rowY is an offset from the table top, so after the loop it equals the header plus all
        // drawn rows, and later the note, which is the outline height.
        for (int r = 0; r < rowCount; r++)
        {
            // startIdx + rowCount must not exceed the row count; DrawPage and its continuation
            // loop keep it in range.
            var row = rows[startIdx + r];
            double y = tableY + rowY;

            // Shading alternates by position on this page, so the first row of every page is
            // unshaded.
            if (r % 2 == 1)
                gfx.DrawRectangle(new XSolidBrush(ColorAltRow), tableX, y, tableW, dataRowH);

            gfx.DrawLine(penG, tableX, y, tableX + tableW, y);

            // The cell order must match Columns; rotated groups get a marker appended to the
            // count.
            string[] cells =
            [
                row.PartId ?? StringTable.CachedString123(),
                row.Width.ToString(StringTable.GetString380()),
                row.Height.ToString(StringTable.GetString380()),
                row.Thickness.ToString(StringTable.GetString375()),
                row.AnyRotated ? $"{row.Count}" + StringTable.CachedString88() : $"{row.Count}",
                row.OrderNo ?? StringTable.CachedString123(),   // 受注番号列
                row.LotNo   ?? StringTable.CachedString123(),   // ロットNO列
            ];

            cx = tableX;
            for (int c = 0; c < Columns.Length; c++)
            {
                var cr = new XRect(cx + MmToPt(1.5), y,
                                   MmToPt(Columns[c].WmmFixed) - MmToPt(3), dataRowH);
                gfx.DrawString(cells[c], fBody, XBrushes.Black, cr, XStringFormats.CenterLeft);
                cx += MmToPt(Columns[c].WmmFixed);
            }

            rowY += dataRowH;
        }

        // 備考行
        if (showNote)
        {
            // The note goes under the last data row and its height is added to rowY so the outline
            // includes it.
            double noteRowH = MmToPt(TABLE_NOTE_H_MM);
            double noteY    = tableY + rowY;
            gfx.DrawLine(penG, tableX, noteY, tableX + tableW, noteY);
            gfx.DrawString(StringTable.GetString529(), fNote,
                           new XSolidBrush(ColorLabel),
                           new XRect(tableX + MmToPt(3), noteY + MmToPt(1.5),
                                     tableW - MmToPt(6), noteRowH - MmToPt(1.5)),
                           XStringFormats.CenterLeft);
            rowY += noteRowH;
        }

        // 外枠と列区切り線
        gfx.DrawRectangle(penBot, tableX, tableY, tableW, rowY);
        // Vertical rules at each column's left edge; the right edge is covered by the outline.
        cx = tableX;
        foreach (var (_, wmm) in Columns)
        {
            gfx.DrawLine(penG, cx, tableY, cx, tableY + rowY);
            cx += MmToPt(wmm);
        }
    }

    /// <summary>
    /// A thin rule across the content width at the given mm position.
    /// </summary>
    private static void DrawSeparator(XGraphics gfx, double yMm)
        => gfx.DrawLine(new XPen(ColorGridLine, 0.3),
                        MmToPt(MARGIN_MM), MmToPt(yMm),
                        MmToPt(MARGIN_MM + AVAIL_W_MM), MmToPt(yMm));

    // ── パーツラベル最適化（フォント漸減ループ）───────────────────────────────

    private static (string? Text, double Size, bool Vertical) FitLabel(
        XGraphics gfx, Placement p, double partWPt, double partHPt)
    {
        // 寸法有り（"ID\nW×H"）+ ID のみ
        var candidates = new[]
        {
            $"{p.PartID}" + StringTable.CachedString185() + p.Width.ToString(StringTable.GetString380()) + StringTable.CachedString308() + p.Height.ToString(StringTable.GetString380()),
            p.PartID
        };

        // Both orientations keep the 1 mm label margin on each side, so a part under 2 mm in a
        // direction has no room that way.
        double availWPt = partWPt - MmToPt(LABEL_MARGIN_MM) * 2;
        double availHPt = partHPt - MmToPt(LABEL_MARGIN_MM) * 2;

        // Horizontal fitting comes first: the dimensioned candidate is tried from 9 pt down to 5.5
        // pt, then the ID alone, and the first fit wins, so a dimensioned label at 5.5 pt is
        // chosen over an ID-only label at 9 pt.
        if (availWPt > 0 && availHPt > 0)
        {
            foreach (var candidate in candidates)
            {
                // A null PartID drops the ID-only candidate; the dimensioned one still has its
                // dimensions.
                if (string.IsNullOrEmpty(candidate)) continue;

                var lines = candidate.Split('\n');

                // Sizes come from repeated subtraction, so the −0.001 tolerance keeps 5.5 in the
                // loop if rounding drifts just below it.
                for (double size = LABEL_FONT_MAX_PT;
                      size >= LABEL_FONT_MIN_PT - 0.001;
                      size -= LABEL_FONT_STEP_PT)
                {
                    var font = GetLabelFont(size);

                    double maxLineW = 0;
                    double totalTextH = 0;

                    foreach (var line in lines)
                    {
                        var sz = gfx.MeasureString(line, font);
                        if (sz.Width > maxLineW) maxLineW = sz.Width;
                        totalTextH += sz.Height;
                    }

                    // A fit needs the widest line and the summed line heights both strictly
                    // smaller than the available space.
                    if (maxLineW < availWPt && totalTextH < availHPt)
                        return (candidate, size, false);
                }
            }
        }

        // ── 縦長パーツは縦書き回転を試行 ────────────────────────────────
        // 通常の横配置が全候補(ID / "ID W×H")のどのフォント最小サイズにも収まらない
        // 場合のフォールバック。高さが幅より大きいときのみ試行する。
        if (partHPt > partWPt)
        {
            // Only for parts taller than wide: width and height swap roles, matching the −90°
            // rotation DrawNestingLayout applies when Vertical is true.
            double swapWPt = partHPt - MmToPt(LABEL_MARGIN_MM) * 2;
            double swapHPt = partWPt - MmToPt(LABEL_MARGIN_MM) * 2;

            if (swapWPt > 0 && swapHPt > 0)
            {
                foreach (var candidate in candidates)
                {
                    if (string.IsNullOrEmpty(candidate)) continue;

                    var lines = candidate.Split('\n');

                    for (double size = LABEL_FONT_MAX_PT;
                          size >= LABEL_FONT_MIN_PT - 0.001;
                          size -= LABEL_FONT_STEP_PT)
                    {
                        var font = GetLabelFont(size);

                        double maxLineW = 0;
                        double totalTextH = 0;

                        foreach (var line in lines)
                        {
                            var sz = gfx.MeasureString(line, font);
                            // 回転後: 文字の長手方向はスロット高さ、短手方向は行積み重ね数で制限される。
                            if (sz.Width > maxLineW) maxLineW = sz.Width;
                            totalTextH += sz.Height;
                        }

                        // A fit here returns Vertical = true, with the same candidate order and
                        // size range as the horizontal pass.
                        if (maxLineW < swapWPt && totalTextH < swapHPt)
                            return (candidate, size, true);
                    }
                }
            }
        }

        // フォントサイズ 5.5pt でも収まらない場合はラベル描画をスキップ
        return (null, 0, false);
    }

    // ── PdfSharp フォントリゾルバ登録 ──────────────────────────────────────

    private static void EnsureFontResolver()
    {
        // Double-checked: the fast path skips the lock once the flag is set, and the second check
        // inside the lock stops a second registration when two threads race.
        if (_fontResolverSet) return;
        lock (_fontLock)
        {
            if (_fontResolverSet) return;

            // An already installed global resolver is kept; NestingFontResolver is installed only
            // when none is set.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new NestingFontResolver();

            // The flag is set even when another resolver was already present, so later calls
            // return at once.
            _fontResolverSet = true;
        }
    }

    // ── mm → pt 変換ヘルパー ──────────────────────────────────────────────

    private static double MmToPt(double mm) => XUnit.FromMillimeter(mm).Point;

    // ── テーブル行データ ────────────────────────────────────────────────────

    private record PartsTableRow(
        string PartId,
        double Width,
        double Height,
        double Thickness,
        int    Count,
        bool   AnyRotated,
        string OrderNo,   // 受注番号列用
        string LotNo);     // ロットNO列用
}
