/*
 * Translates on-screen UI at runtime. A persistent singleton reads a language code from the
 * Android activity and builds a name-to-sprite table from several Resources folders. It then
 * rewrites Text, Image and SpriteSwap Button content under a given root. Text goes through the
 * shared LanguageConfig table: the current string is matched in the column chosen by changeType,
 * and the result comes from the column picked by the device language type. changeTextPart is the
 * entry point; it does nothing when the device language already matches the shown one. Every
 * static call reads _instance, so Awake must run first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ObvoZa.Frame;

public class LanguageConfig
{

    /// <summary>
    /// Each row is one label. getLanguageText matches input against column 1 or 2 and returns
    /// column 1 or 2 of the first matching row, so for a repeated label only the earliest row
    /// counts. Column 0 is never read by the lookup.
    /// </summary>
    public static string[,] languageArray = 
    {
        { "1.0" ,"树叶伪装", "Leaf camouflage"},
        { "1.0" ,"玩家", "Player"},
        { "1.0" ,"会员", "VIP"},
        { "1.0" ,"军人", "Soldier Man"},
        { "1.0" ,"女战士", "Soldier Woman"},
        { "1.0" ,"基层士兵", "Basic Soldier"},
        { "1.0" ,"时尚女孩", "Top Girl"},
        { "1.0" ,"简单", "Easy Room"},
        { "1.0" ,"简单", "Easy Room 2"},
        { "1.0" ,"中等", "Medium Room"},
        { "1.0" ,"困难", "Hard Room"},
        { "1.0" ,"超级困难", "Super Hard Room"},
        { "1.0" ,"疯狂的", "Insane"},
        { "1.0" ,"城市", "City"},
        { "1.0" ,"战场", "War"},
        { "1.0" ,"100金币", "100 Gold Coins"},
        { "1.0" ,"2倍", "2x"},
        { "1.0" ,"手枪", "Pistol"},
        { "1.0" ,"富兰克林", "Franklin"},
        { "1.0" ,"KillzerP", "KillzerP"},
        { "1.0" ,"战列Z2", "bATTLEz2"},
        { "1.0" ,"kimuRa0", "kimuRa0"},
        { "1.0" ,"马塔努布", "matanub"},
        { "1.0" ,"基穆拉0", "PinX"},
        { "1.0" ,"德塞拉萨", "dserasAe"},
        { "1.0" ,"暂停", "PAUSE"},
        { "1.0" ,"灵敏", "Sensibility"},
        { "1.0" ,"击败", "KILLED"},
        { "1.0" ,"升级", "LEVEL UP"},
        { "1.0" ,"加载", "BG"},
        { "1.0" ,"黄金枪手", "Golden Revolver"},
        { "1.0" ,"迷你左轮手枪", "Mini Revolver"},
        { "1.0" ,"奶牛迷你左轮手枪", "Cow Mini Revolver"},
        { "1.0" ,"军用手枪", "Army Pistol"},
        { "1.0" ,"手枪皮", "Pistol Skin"},
        { "1.0" ,"粉色左轮手枪", "Pink Revolver"},
        { "1.0" ,"机械手枪", "Mech Pistol"},
        { "1.0" ,"警用手枪", "Police Pistol"},
        { "1.0" ,"转轮手枪", "Revolver"},
        { "1.0" ,"皮斯特尔", "Pistol"},
        { "1.0" ,"彩色左轮手枪", "Color Revolver"},
        { "1.0" ,"军用迷你左轮手枪", "Army Mini Revolver"},
        { "1.0" ,"战士", "War Man"},
        { "1.0", "基层士兵","Basic Soldier"},
        { "1.0", "女战士","Soldier Woman"},
        { "1.0", "伤害","Busines Man"},
        { "1.0", "运动员","Athletic Man"},
        { "1.0", "树叶伪装","Leaf camouflage"},
        { "1.0", "摩托女孩","Moto Girl"},
        { "1.0", "顶尖女孩","Top Girl"},
        { "1.0", "女运动员","Athletic Woman"},
        { "1.0", "休闲布","Casual Cloth"},
        { "1.0", "军人","Soldier Man"},
        { "1.0", "女战士","War Woman"},
        { "1.0", "摇滚乐","Rock'in Roll"},
        { "1.0", "休闲布","Casual Cloth"},
        { "1.0", "摩托男孩","Moto Boy"},
        { "1.0", "步枪","Rifle"},
        { "1.0", "史诗狙击手","Epic Sniper"},
        { "1.0", "史诗寒冰狙击手","Epic Ice Sniper"},
        { "1.0", "彩虹狙击手","Rainbolt Sniper"},
        { "1.0", "黄金重型步枪","Golden Heavy Rifle"},
        { "1.0", "野牛步枪","Cow Rifle"},
        { "1.0", "警用自动步枪","Police Automatic Rifle"},
        { "1.0", "重型步枪","Heavy Rifle"},
        { "1.0", "精英彩虹狙击手","Rare Rainbow Niper"},
        { "1.0", "精英机械狙击手","Mech Rare Sniper"},
        { "1.0", "彩虹猎枪","Rainbolt Shotgun"},
        { "1.0", "狙击手","Sniper"},
        { "1.0", "短步枪","Short Rifle"},
        { "1.0", "机械自动步枪","Mech Automatic Rifle"},
        { "1.0", "机械猎枪","Mech Shotgun"},
        { "1.0", "超级机械狙击手","Mech Super Sniper"},
        { "1.0", "精英狙击手","Rare Sniper"},
        { "1.0", "军用步枪","Army Rifle"},
        { "1.0", "自动步枪","Automatic Rifle"},
        { "1.0", "超级彩虹狙击手","Rainbow Super Sniper"},
        { "1.0", "黄金猎枪","Golden Shotgun"},
        { "1.0", "彩色重型步枪","Color Heavy Rifle"},
        { "1.0", "必杀狙击手","One Hit Sniper"},
        { "1.0", "彩虹步枪","RainBolt Rifle"},
        { "1.0", "超级狙击手","Super Sniper"},
        { "1.0", "超级警察狙击手","Super Police Sniper"},
        { "1.0", "圣约翰狙击手","Saint John Sniper"},
        { "1.0", "强力步枪","Strong Rifle"},
        { "1.0", "圣约翰步枪","Saint John Rifle"},
        { "1.0", "彩虹","RainBolt"},
        { "1.0", "猎枪","Shotgun"},
        { "1.0", "彩虹猎枪","Rainbow Shottgun"},
        { "1.0", "强力机械步枪","Mech Strong Rifle"},
        { "1.0", "蝙蝠","Bat"},
        { "1.0", "平底锅","Pan"},
        { "1.0", "剑","Sword"},
        { "1.0", "斧头","Axe"},
        { "1.0", "我的选择","Mine Pick"},
        { "1.0", "莫伊卡诺","Moicano"},
        { "1.0", "风格","Style"},
        { "1.0", "黑色力量","Black Power"},
        { "1.0", "中性","Unisex"},
        { "1.0", "橙色头发","Orange Hair"},
        { "1.0", "粉色的网","Pink Mesh"},
        { "1.0", "边缘","Fringe"},
        { "1.0", "蓝色头发","Blue Hair"},
        { "1.0", "忍者","Ninja"},
        { "1.0", "女士经典","Womam Classic"},
        { "1.0", "女人-长","Woman Long"},
        { "1.0", "男士经典","Man Classic"},
        { "1.0", "托佩特","Topete"},
        { "1.0", "无","None"},
        { "1.0", "焊工头盔","Welder helmet"},
        { "1.0", "黑色巴拉克拉法帽","Black Balaclava"},
        { "1.0", "防毒面具","Gas Mask"},
        { "1.0", "巴拉克拉法帽","Balaclava"},
        { "1.0", "山羊胡子","Goatee"},
        { "1.0", "黑-长","Long Black"},
        { "1.0", "完整的","Complete"},
        { "1.0", "小山羊胡子","Little Goatee"},
        { "1.0", "无","None"},
        { "1.0", "头骨巴拉克拉法帽","Skull Balaclava"},
        { "1.0", "马拉帽","Mala Hat"},
        { "1.0", "露营帽","Camp Hat"},
        { "1.0", "支持者帽子","Supporter Hat"},
        { "1.0", "警察帽","Police Hat"},
        { "1.0", "飞行员头盔","Pilot Helmet"},
        { "1.0", "战斗头盔","Arm Helmet"},
        { "1.0", "乌贼","Squid"},
        { "1.0", "精灵帽子","Elf Hat"},
        { "1.0", "布","Cloth"},
        { "1.0", "牛仔帽","Cowboy Hat"},
        { "1.0", "绿帽","Green Hat"},
        { "1.0", "生日","Birthday"},
        { "1.0", "冰淇淋……","Ice Cream..."},
        { "1.0", "平底锅","Pan"},
        { "1.0", "角斗士头盔","Gladiator's Helmet"},
        { "1.0", "沙滩帽","Beach Hat"},
        { "1.0", "帽子","Work Hat"},
        { "1.0", "圆锥体","Cone"},
        { "1.0", "电话头盔","Helmet with Phone"},
        { "1.0", "粉红兔子","Pink Bunny"},
        { "1.0", "无","None"},
        { "1.0", "忍者头盔","Ninja Helmet"},
        { "1.0", "独角兽","Unicorn"},
        { "1.0", "幸运帽子","Lucky Hat"},
        { "1.0", "冰激凌","Ice Cream"},
        { "1.0", "橄榄球头盔","Rugby Helmet"},
        { "1.0", "海盗","Pirate"},
        { "1.0", "国王的皇冠","King's Crown"},
        { "1.0", "飞行员手机","Pilot Phone"},
        { "1.0", "黄金头盔","Golden Helmet"},
        { "1.0", "帽子","Hat"},
        { "1.0", "魔术师","Magician"},
        { "1.0", "小鲨鱼","BABY SHARK"},
        { "1.0", "无","None"},
        { "1.0", "海盗","Pirate"},
        { "1.0", "太阳眼镜","Sun Glasses"},
    };

    /// <summary>
    /// Indexed by the same row numbers as languageArray. It is used only when changeType is 1, the
    /// language type is 3 and the row index is below its length, so while it stays empty it is
    /// skipped.
    /// </summary>
    public static string[] arlarr = new string[0];
}

public class LanguageManager : MonoBehaviour
{


    public static LanguageManager _instance;
    /// <summary>
    /// When set, Awake switches changeType to 1, so input text is matched against column 1 instead
    /// of column 2.
    /// </summary>
    public bool isChinese;
    /// <summary>
    /// Overwritten in Awake by the Android activity's value; getLanguageType maps it to the compact
    /// 1 to 8 range.
    /// </summary>
    public int languagType = 1;
    /// <summary>
    /// Assigned to every Text that changeTextPart visits, even when the string itself does not
    /// change.
    /// </summary>
    public Font font;
    public bool printTextArrr;
    [HideInInspector]
    public Sprite[] spriteArr;
    /// <summary>
    /// Sprite name to Sprite, filled in Awake; the first sprite loaded with a given name wins.
    /// </summary>
    public Hashtable ht;
    private void Awake()
    {
        // Keeps the first instance in _instance; a later copy queues its own GameObject for
        // destruction.
        if (_instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }
        // Survives scene loads, so the sprite table and language code are built once per run.
        DontDestroyOnLoad(this.gameObject);
        print("====Awake===000=");

        if (isChinese)
        {
            changeType = 1;
        }

        ht = new Hashtable();
        // Calls getLanguageType on the current Android activity; the result replaces the inspector
        // value of languagType.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {


                languagType = activity.Call<int>("getLanguageType");


            }


        }
        // Folders are scanned in this order. Only the first sprite per name is kept, so an earlier
        // folder's sprite shadows a same-named one in a later folder.
        string[] pathArr = {
            "chinese/Textures",
            "chinese/Textures/LevelIcon",
            "chinese/UI 2.0",
            "chinese/UI 2.0/2.0"
        };
        for (int j = 0; j < pathArr.Length; j++)
        {
            Object[] obj = Resources.LoadAll(pathArr[j], typeof(Sprite));

            spriteArr = new Sprite[obj.Length];
            for (int i = 0; i < obj.Length; i++)
            {
                spriteArr[i] = (Sprite)obj[i];
                string spriteName = spriteArr[i].name;

                // Skipping names already present keeps Hashtable.Add from throwing on duplicates
                // within or across folders.
                if (!ht.ContainsKey(spriteName))
                {
                    ht.Add(spriteName, spriteArr[i]);
                }
            }
        }
        // Rebuilds spriteArr with one sprite per distinct name, in the Hashtable's enumeration
        // order rather than load order.
        spriteArr = new Sprite[ht.Count];
        ht.Values.CopyTo(spriteArr, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Maps raw codes 1→1, 0→2, 2→3, 10→4, 9→5, 3→6, 13→7 and 8→8; any other code falls through to
    /// 2. For example, a raw 10 yields 4. This throws a null reference if Awake has not set
    /// _instance.
    /// </summary>
    public static int getLanguageType()
    {

        if (_instance.languagType == 1)
        {
            return 1;
        }
        else if (_instance.languagType == 0)
        {
            return 2;
        }
        else if (_instance.languagType == 2)
        {
            return 3;
        }
        else if (_instance.languagType == 10)
        {
            return 4;

        }
        else if (_instance.languagType == 9)
        {
            return 5;
        }
        else if (_instance.languagType == 3)
        {
            return 6;
        }
        else if (_instance.languagType == 13)
        {
            return 7;
        }
        else if (_instance.languagType == 8)
        {

            return 8;
        }

        return 2;
    }
    /// <summary>
    /// Column of languageArray that holds the text currently in the UI: 2 by default, 1 when
    /// isChinese is set. changeTextPart derives the already-shown language from it.
    /// </summary>
    static int changeType = 2;
    /// <summary>
    /// Returns str unchanged when no row matches. Example with changeType 2 and type 1: the input
    /// equals column 2 of a row, so that first row's column 1 is returned. With any other type,
    /// column 2 comes back, which is the input itself.
    /// </summary>
    public static string getLanguageText(string str)
    {

        string re = str;
        int lanType = getLanguageType();
        for (int i = 0; i < LanguageConfig.languageArray.GetLength(0); i++)
        {
            if (str.Equals(LanguageConfig.languageArray[i, changeType]))
            {
                if (changeType == 2)
                {
                    if (lanType == 1)
                    {
                        re = LanguageConfig.languageArray[i, lanType];
                    }
                    else
                    {
                        re = LanguageConfig.languageArray[i, 2];
                    }
                    break;
                }
                else
                {
                    // Only type 3 may use arlarr, and only for rows below its length. Otherwise
                    // type 1 gets column 1 and every other type gets column 2.
                    if (lanType == 3 && i < LanguageConfig.arlarr.Length)
                    {
                        re = LanguageConfig.arlarr[i];
                        break;
                    }
                    else
                    {
                        re = LanguageConfig.languageArray[i, lanType == 1 ? 1 : 2];
                        break;
                    }
                }
            }
        }

        return re;
    }

    public void changeText()
    {
        changeTextPart(GameObject.Find("Canvas"));
    }
    /// <summary>
    /// Walks gopart and all its descendants, inactive ones included. Each object is updated by the
    /// first component kind it has: Text, else Image, else a SpriteSwap Button.
    /// </summary>
    public void changeTextPart(GameObject gopart)
    {

        // shownType is the type the UI is taken to display already. Example: changeType 2 on a raw
        // code of 0 gives type 2, so the method returns untouched. A raw code of 1 gives type 1,
        // and the text is rewritten to column 1.
        int shownType = 1;
        if (changeType == 2)
        {
            shownType = 2;
        }
        print(getLanguageType() + "+" + shownType);
        if (getLanguageType() == shownType)
        {

            return;
        }
        Transform[] ts = gopart.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < ts.Length; i++)
        {
            // Because of the else-if chain, an object with both an Image and a Button gets only
            // the Image swap.
            if (ts[i].GetComponent<Text>())
            {
                Text t = ts[i].GetComponent<Text>();
                t.font = font;
                t.text = getLanguageText(t.text);
            }
            else if (ts[i].GetComponent<Image>())
            {
                Image im = ts[i].GetComponent<Image>();

                changeEnglishImage(im);

            }
            else if (ts[i].GetComponent<Button>())
            {
                if (ts[i].GetComponent<Button>().transition == Selectable.Transition.SpriteSwap)
                {
                    SpriteState ss = ts[i].GetComponent<Button>().spriteState;

                    if (ss.highlightedSprite != null)
                    {
                        // The replacement key is name_width_height from the sprite's texture rect;
                        // a swap happens only if ht holds exactly that key.
                        string spriteName = ss.highlightedSprite.name + "_" + ss.highlightedSprite.textureRect.width + "_" + ss.highlightedSprite.textureRect.height;
                        if (ht.Contains(spriteName))
                        {
                            ss.highlightedSprite = (Sprite)ht[spriteName];
                        }
                    }
                    if (ss.pressedSprite != null)
                    {


                        string spriteName = ss.pressedSprite.name + "_" + ss.pressedSprite.textureRect.width + "_" + ss.pressedSprite.textureRect.height;
                        if (ht.Contains(spriteName))
                        {
                            ss.pressedSprite = (Sprite)ht[spriteName];
                        }

                    }
                    if (ss.disabledSprite != null)
                    {
                        string spriteName = ss.disabledSprite.name + "_" + ss.disabledSprite.textureRect.width + "_" + ss.disabledSprite.textureRect.height;
                        if (ht.Contains(spriteName))
                        {
                            ss.disabledSprite = (Sprite)ht[spriteName];
                        }
                    }
                    // SpriteState is a struct, so the edited copy must be written back for the
                    // swaps to take effect.
                    ts[i].GetComponent<Button>().spriteState = ss;
                }
            }
        }
    }

    /// <summary>
    /// Replaces img.sprite with the first spriteArr entry of the same name; with no match, the
    /// image is left as is.
    /// </summary>
    public void changeEnglishImage(Image img)
    {
        // Returns early when there is no sprite, since the loop reads img.sprite.name.
        if (img.sprite == null && img != null)
        {
            return;
        }

        for (int i = 0; i < spriteArr.Length; i++)
        {
            if (spriteArr[i] != null && spriteArr[i].name.Equals(img.sprite.name))
            {
                img.sprite = spriteArr[i];
                return;
            }
        }
    }
}
