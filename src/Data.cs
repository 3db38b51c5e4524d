/// <summary>
/// The game's settings and the player's guns, shared by every script.
/// </summary>
public class Data {
    public enum mode { 普通 }

    public static bool ShenyinKai = true;//声音开
    public static int[] DanHeShangXian = new int[12];//每把枪的子弹数
    public static int ShiYongQiang = 0;//使用的枪
    public static int descCount = 0;
    public static mode MoShi = mode.普通;//模式
}
