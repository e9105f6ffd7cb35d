//汽车是压缩过后的data值
public class CarData
{
    //唯一ID（数据库ID+参数ID+模型ID*100+种类*1000）
    public int ID;
    //参数ID
    public int code;
    //名字
    public string Name;
    //补充文档
    public string Doc;
    //汽车价格
    public int Cost;
    //Car参数等等
    public int Value1;
    /// <summary>
    /// Value1 to Value5 each sit beside a ValueName field with the same number. Nothing in this
    /// class links the two or checks them.
    /// </summary>
    public string ValueName1;
    public int Value2;
    public string ValueName2;
    public int Value3;
    public string ValueName3;
    public int Value4;
    public string ValueName4;
    public int Value5;
    public string ValueName5;
    //发射前的模型
    public string BeforeIcon;
    //显示出来的ICON
    public string Icon;
    //导弹地址
    public string Missile;
}
