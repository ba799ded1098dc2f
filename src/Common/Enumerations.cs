namespace Common
{
    public enum BarcodeType
    {
        QR,
        CODE128,
        EAN13,
        PDF417,
        DataMatrix
    }

    public enum PrintType
    {
        VISIABLE,
        INVISIABLE
    }

    public enum DataSourceType
    {
        Screen,
        Crtl,
        Dgv,
        Excel,
        SQL,
        Date,
        SerialNumber
    }

    public enum OffXY
    {
        /// <summary>
        /// The value is worked out at compile time with integer division, so XY equals 15.
        /// </summary>
        XY = 60 / 4
    }
}
