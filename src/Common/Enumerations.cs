/*
 * Groups plain enumerations for barcode kinds, print visibility and data sources, plus named
 * integer constants; members without explicit values count up from zero in declaration order.
 */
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
        SerialNumber,
        Database
    }

    public enum OffXY
    {
        /// <summary>
        /// A constant expression, so XY is 15 by integer division.
        /// </summary>
        XY = 60 / 4
    }

    public enum DataSource
    {
        GuDingData = 0,
        Excel = 3,
        SQLSER = 4,
        Access = 7
    }

    public enum SqlConType
    {
        HanCount = PubFun.DBType.MySqlServer // par表所在的连接：本机配置为MySqlServer
    }
}
