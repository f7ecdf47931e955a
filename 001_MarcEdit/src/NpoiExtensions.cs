/*
 * Turns an NPOI spreadsheet cell into display text, branching on its type. Dates use the cell's
 * own number format after ToNetDateFormat rewrites its month and minute letters for .NET, and
 * formulas are evaluated only when an evaluator is passed. A null cell or any other cell type
 * gives an empty string.
 */
using System;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

public static class NpoiExtensions 
{
    public static string GetFormattedCellValue(this ICell cell, IFormulaEvaluator eval = null)
    {
        if (cell != null)
        {
            switch (cell.CellType)
            {
                case CellType.String:
                    // If reading the rich text throws, the plain string value is used instead.
                    try
                    {
                        return cell.RichStringCellValue.ToString();
                    }
                    catch
                    {
                        return cell.StringCellValue;
                    }

                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        DateTime date = cell.DateCellValue;
                        ICellStyle style = cell.CellStyle;
                        // Excel uses lowercase m for month whereas .Net uses uppercase
                        String format = ToNetDateFormat(style.GetDataFormatString());
                        return date.ToString(format);
                    }
                    return cell.NumericCellValue.ToString();

                case CellType.Boolean:
                    return cell.BooleanCellValue ? "TRUE" : "FALSE";

                case CellType.Formula:
                    // EvaluateInCell stores the formula's result in the cell, so the recursive
                    // call formats it by its new type; without an evaluator the formula text
                    // itself is returned.
                    if (eval != null)
                        return GetFormattedCellValue(eval.EvaluateInCell(cell));
                    else
                        return cell.CellFormula;

                case CellType.Error:
                    return FormulaError.ForInt(cell.ErrorCellValue).String;
            }
        }
        return String.Empty;
    }

    // An m run after hours or before seconds means minutes and stays lowercase.
    private static string ToNetDateFormat(string excelFormat)
    {
        char[] chars = excelFormat.ToCharArray();
        char lastLetter = '\0';
        for (int i = 0; i < chars.Length; i++)
        {
            char c = chars[i];
            if (c == 'm' || c == 'M')
            {
                // Example: in "mm/dd/yyyy" the run "mm" has no h before it and the next letter is
                // d, so it becomes "MM"; in "h:mm:ss" it stays "mm".
                int j = i;
                while (j < chars.Length && (chars[j] == 'm' || chars[j] == 'M')) j++;
                int k = j;
                while (k < chars.Length && !char.IsLetter(chars[k])) k++;
                bool minutes = lastLetter == 'h' || (k < chars.Length && char.ToLower(chars[k]) == 's');
                for (; i < j; i++) chars[i] = minutes ? 'm' : 'M';
                // Steps back one so the loop's i++ lands on the first character after the run.
                i--;
                lastLetter = 'm';
            }
            else if (char.IsLetter(c))
            {
                lastLetter = char.ToLower(c);
            }
        }
        return new string(chars);
    }
}
