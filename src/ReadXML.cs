/*
 * Loads game data from XML text assets into the static StaticLOLDefends store when the scene
 * starts. Start resets the turn counter, then reads the tree, level, monster, character and bullet
 * data in that order. The level for StaticLOLDefends.levelCurent is reread on every Start and sets
 * money, hearts and the timer. The four data tables are parsed only while their list is empty, so
 * a filled list is kept across later starts. Each table becomes a new list with one entry per
 * child element of the XML root, in document order.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

public class ReadXML : MonoBehaviour
{
    public TextAsset textXML;
    public TextAsset characterDataXml;
    public TextAsset monsterDataXml;
    public TextAsset treeDataXml;
    public TextAsset bulletDataXml;
    /// <summary>
    /// Level XML assets, indexed by StaticLOLDefends.levelCurent; ReadLevel picks exactly one of
    /// them on each start.
    /// </summary>
    public TextAsset[] listTextAsset;

    // Use this for initialization
    void Start()
    {
        // Reset before ReadLevel counts the turns that have a nonzero delay, so the count does not
        // keep growing across repeated starts.
        StaticLOLDefends.allCountView = 0;
        ReadTreeData();
        ReadLevel();
        ReadMonsterData();
        ReadCharacterData();
        ReadBulletData();
    }

    void ReadLevel()
    {
        // Replaced on every call, so turns from the previous level are dropped rather than
        // appended to.
        StaticLOLDefends.listTurn = new List<Turn>();
        XmlDocument xmlDoc = new XmlDocument();
        // levelCurent must be a valid index into listTextAsset, or the indexing throws before
        // anything is read.
        xmlDoc.LoadXml(this.listTextAsset[StaticLOLDefends.levelCurent].text);

        // The profile's startGood adds a percent of the start coins, using integer division.
        // StartCoin 250 with startGood 10 gives 250 + 2500/100 = 275. StartCoin 50 with startGood
        // 3 gives a bonus of 150/100, which truncates to 1, so money is 51.
        int valueStartCoin = int.Parse(xmlDoc.DocumentElement.Attributes["StartCoin"].Value);
        StaticLOLDefends.money = valueStartCoin + ((StaticLOLDefends.itemInforAddProfile.startGood * valueStartCoin) / 100);
        // The profile's blood is added to the level's hearts as a flat number, not as a percent.
        StaticLOLDefends.heart = int.Parse(xmlDoc.DocumentElement.Attributes["Heart"].Value) + StaticLOLDefends.itemInforAddProfile.blood;
        // Floats are parsed with the invariant culture, so a decimal point in the XML reads the
        // same whatever the device locale is.
        StaticLOLDefends.timeLeft = float.Parse(xmlDoc.DocumentElement.Attributes["TimeLeft"].Value, CultureInfo.InvariantCulture);
        // Keeps a copy of the level's starting time next to timeLeft.
        StaticLOLDefends.timeStart = StaticLOLDefends.timeLeft;
        // The attribute name in the XML is spelled PercenBlood.
        StaticLOLDefends.percentBlood = int.Parse(xmlDoc.DocumentElement.Attributes["PercenBlood"].Value);
        // Each child of the root is one turn and must carry ID, Patch and DeltaTimeTurn
        // attributes. A missing attribute, or a child node with no attributes at all such as an
        // XML comment, makes the lookup null, and the .Value read then throws.
        XmlNodeList xmlWaveContainerNodeList = xmlDoc.DocumentElement.ChildNodes;

        for (int i = 0; i < xmlWaveContainerNodeList.Count; i++)
        {
            int iDTurn = int.Parse(xmlWaveContainerNodeList[i].Attributes["ID"].Value);
            int patch = int.Parse(xmlWaveContainerNodeList[i].Attributes["Patch"].Value);

            // Parsed as an integer here, even though Turn stores it as a float; a value with a
            // decimal point fails int.Parse.
            int deltaTimePerTurn = int.Parse(xmlWaveContainerNodeList[i].Attributes["DeltaTimeTurn"].Value);

            // Only turns with a nonzero delay are counted in allCountView. A turn with
            // DeltaTimeTurn 0 still goes into listTurn but is not counted.
            if (deltaTimePerTurn != 0)
            {
                StaticLOLDefends.allCountView++;
            }
            List<Wave> listWave = new List<Wave>();
            // Each child of a turn is one wave, kept in document order.
            XmlNodeList xmlMonsterContainerWave = xmlWaveContainerNodeList[i].ChildNodes;
            for (int j = 0; j < xmlMonsterContainerWave.Count; j++)
            {
                XmlAttributeCollection xmlWave = xmlMonsterContainerWave[j].Attributes;
                // ID, Value, DeltaTimeUnit, DeltaTimeWave and BloodAdd are required on every wave
                // element; if any one is missing, reading it throws.
                int iDEnemy = int.Parse(xmlWave["ID"].Value);
                int value = int.Parse(xmlWave["Value"].Value);
                float deltaTimePerUnit = float.Parse(xmlWave["DeltaTimeUnit"].Value, CultureInfo.InvariantCulture);
                float deltaTimePerWave = float.Parse(xmlWave["DeltaTimeWave"].Value, CultureInfo.InvariantCulture);
                int bloodAdd = int.Parse(xmlWave["BloodAdd"].Value);
                // SpeedAdd is optional. When the attribute is absent the wave keeps 0.
                float speedAdd = 0f;
                if (xmlWave["SpeedAdd"] != null)
                {
                    speedAdd = float.Parse(xmlWave["SpeedAdd"].Value, CultureInfo.InvariantCulture);
                }
                Wave wave = new Wave(iDEnemy, value, deltaTimePerUnit, deltaTimePerWave, bloodAdd, speedAdd);
                listWave.Add(wave);
            }

            Turn turn = new Turn(iDTurn, patch, deltaTimePerTurn, listWave);
            StaticLOLDefends.listTurn.Add(turn);
        }
    }

    void ReadCharacterData()
    {
        // Parses only while the list is empty, so a table already filled on an earlier start is
        // reused as it is. Count needs the list to exist before the first start.
        if (StaticLOLDefends.listCharacterData.Count == 0)
        {
            StaticLOLDefends.listCharacterData = new List<CharacterData>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.characterDataXml.text);
            XmlNodeList xmlCharacterContainerDataNodeList = xmlDoc.DocumentElement.ChildNodes;

            for (int i = 0; i < xmlCharacterContainerDataNodeList.Count; i++)
            {
                // Each stat gets three slots that default to 0. A row with fewer attributes leaves
                // the trailing slots at 0. A fourth attribute would index past the end of the
                // array and throw.
                int[] costArray = new int[] { 0, 0, 0 };
                float[] speedFireArray = new float[] { 0, 0, 0 };
                int[] rateSkillArray = new int[] { 0, 0, 0 };
                int[] rateCritArray = new int[] { 0, 0, 0 };
                float[] rangeArray = new float[] { 0, 0, 0 };
                // Child elements are matched by position, not by name: 0 cost, 1 fire speed, 2
                // skill rate, 3 crit rate, 4 range. Any sixth or later child falls through the
                // switch and is ignored.
                XmlNodeList xmlElementData = xmlCharacterContainerDataNodeList[i].ChildNodes;
                for (int j = 0; j < xmlElementData.Count; j++)
                {
                    XmlAttributeCollection xmlAttributeCollection = xmlElementData[j].Attributes;
                    switch (j)
                    {
                        case 0:
                            // Attributes are read by index, so only their order in the element
                            // matters, not their names.
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                costArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;
                        case 1:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                speedFireArray[k] = float.Parse(xmlAttributeCollection[k].Value, CultureInfo.InvariantCulture);
                            }
                            break;
                        case 2:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                rateSkillArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;
                        case 3:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                rateCritArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;
                        case 4:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                rangeArray[k] = float.Parse(xmlAttributeCollection[k].Value, CultureInfo.InvariantCulture);
                            }
                            break;
                    }
                }

                // The character's index in listCharacterData equals its element's position under
                // the XML root.
                CharacterData characterData = new CharacterData(costArray, speedFireArray, rateSkillArray, rateCritArray, rangeArray);
                StaticLOLDefends.listCharacterData.Add(characterData);
            }
        }
    }

    void ReadMonsterData()
    {
        // Same pattern as ReadCharacterData: parse only while the list is empty, and build a new
        // list first.
        if (StaticLOLDefends.listMonsterData.Count == 0)
        {
            StaticLOLDefends.listMonsterData = new List<MonsterData>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.monsterDataXml.text);
            XmlNodeList xmlMonsterContainerDataNodeList = xmlDoc.DocumentElement.ChildNodes;

            for (int i = 0; i < xmlMonsterContainerDataNodeList.Count; i++)
            {
                // Attributes here are read by name, so their order in the XML does not matter, but
                // each of the four must be present.
                XmlAttributeCollection xmlAttributeCollection = xmlMonsterContainerDataNodeList[i].Attributes;
                int blood = int.Parse(xmlAttributeCollection["Blood"].Value);
                float speed = float.Parse(xmlAttributeCollection["Speed"].Value, CultureInfo.InvariantCulture);
                int reward = int.Parse(xmlAttributeCollection["Reward"].Value);
                int dame = int.Parse(xmlAttributeCollection["Dame"].Value);
                MonsterData monsterData = new MonsterData(blood, speed, reward, dame);
                StaticLOLDefends.listMonsterData.Add(monsterData);
            }
        }
    }

    void ReadTreeData()
    {
        // Uses the same parse-only-while-empty pattern; each child element gives one Blood and
        // Reward pair.
        if (StaticLOLDefends.listTreeData.Count == 0)
        {
            StaticLOLDefends.listTreeData = new List<TreeData>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.treeDataXml.text);
            XmlNodeList xmlTreeContainerDataNodeList = xmlDoc.DocumentElement.ChildNodes;

            for (int i = 0; i < xmlTreeContainerDataNodeList.Count; i++)
            {
                XmlAttributeCollection xmlAttributeCollection = xmlTreeContainerDataNodeList[i].Attributes;
                int blood = int.Parse(xmlAttributeCollection["Blood"].Value);
                int reward = int.Parse(xmlAttributeCollection["Reward"].Value);
                TreeData treeData = new TreeData(blood, reward);
                StaticLOLDefends.listTreeData.Add(treeData);
            }
        }
    }

    void ReadBulletData()
    {
        // Bullet data is parsed only while the list is empty; a filled list is kept across later
        // starts.
        if (StaticLOLDefends.listBulletData.Count == 0)
        {
            StaticLOLDefends.listBulletData = new List<BulletData>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(this.bulletDataXml.text);
            XmlNodeList xmlBulletContainerNodeList = xmlDoc.DocumentElement.ChildNodes;

            for (int i = 0; i < xmlBulletContainerNodeList.Count; i++)
            {
                // Nine arrays of three slots each, all defaulting to 0. A bullet element with
                // fewer children, or fewer attributes per child, leaves the remaining values at 0.
                float[] speedArray = new float[] {0f,0f,0f};
                int[] dameArray = new int[] {0,0,0};
                int[] rateSlowArray = new int[] { 0, 0, 0 };
                int[] percentSlowArray = new int[] { 0, 0, 0 };
                float[] timeSlowArray = new float[] { 0f, 0f, 0f };
                int[] rateStunArray = new int[] { 0, 0, 0 };
                float[] timeStunArray = new float[] { 0f, 0f, 0f };
                int[] rateIceArray = new int[] { 0, 0, 0 };
                float[] timeIceArray = new float[] { 0f, 0f, 0f };

                // Children map by position: 0 speed, 1 damage, 2 slow rate, 3 slow percent, 4 stun
                // rate, 5 slow time, 6 stun time, 7 ice rate, 8 ice time. Slow time comes after
                // stun rate in the XML, so reordering the XML children changes which array each
                // one fills.
                XmlNodeList xmlBulletElement = xmlBulletContainerNodeList[i].ChildNodes;
                for (int j = 0; j < xmlBulletElement.Count; j++)
                {
                    XmlAttributeCollection xmlAttributeCollection = xmlBulletElement[j].Attributes;
                    switch (j)
                    {
                        case 0:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                speedArray[k] = float.Parse(xmlAttributeCollection[k].Value, CultureInfo.InvariantCulture);
                            }
                            break;
                        case 1:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                dameArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;
                        case 2:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                rateSlowArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;
                        case 3:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                percentSlowArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;

                        case 4:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                rateStunArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;
                        case 5:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                timeSlowArray[k] = float.Parse(xmlAttributeCollection[k].Value, CultureInfo.InvariantCulture);
                            }
                            break;
                        case 6:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                timeStunArray[k] = float.Parse(xmlAttributeCollection[k].Value, CultureInfo.InvariantCulture);
                            }
                            break;
                        case 7:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                rateIceArray[k] = int.Parse(xmlAttributeCollection[k].Value);
                            }
                            break;
                        case 8:
                            for (int k = 0; k < xmlAttributeCollection.Count; k++)
                            {
                                timeIceArray[k] = float.Parse(xmlAttributeCollection[k].Value, CultureInfo.InvariantCulture);
                            }
                            break;
                    }
                }

                // The arguments follow the constructor's parameter order, which differs from the
                // XML child order for timeSlowArray and rateStunArray.
                BulletData bulletData = new BulletData(speedArray, dameArray, rateSlowArray, percentSlowArray, timeSlowArray, rateStunArray, timeStunArray,
                    rateIceArray, timeIceArray);
                StaticLOLDefends.listBulletData.Add(bulletData);
            }
        }
    }
}
