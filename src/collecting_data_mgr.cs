/*
 * Keeps the pet and avatar collection rows loaded from CSV, an index from each of seven group
 * columns to the pet item ids that belong to it, and a list of pet ids marked as new, all as
 * static state shared by every caller. Initialize must run before Load, because Load appends pet
 * ids into the group lists that Initialize creates. The do_sort methods reorder a stored table in
 * place: by group or condition value ascending, then Grade descending, then IDX descending. They
 * then rebuild m_List_result as a flat list of header and item strings for the UI.
 */
using UnityEngine;
using System.Collections.Generic;

public static class collecting_data_mgr
{
    private static List<col_data> m_List_avatar = new List<col_data>();
    private static List<col_data> m_List_pet = new List<col_data>();

    /// <summary>
    /// Each entry is either "0_" plus a group or condition text, marking the start of a section, or
    /// "1_" plus ItemId and the mark as an int. It is cleared and rebuilt by each do_sort call.
    /// </summary>
    public static List<string> m_List_result = new List<string>();                      //可排序好，分组的 key 集合
    /// <summary>
    /// Keys 0..6 match the G0..G6 columns. Each value lists the ItemIds of pets whose value in that
    /// column is nonzero. The lists are created by Initialize and only appended to by Load.
    /// </summary>
    private static Dictionary<int, List<int>> m_Dic_pet_sorted_by_group = new Dictionary<int, List<int>>();

    /// <summary>
    /// Duplicates are allowed; only membership is checked.
    /// </summary>
    private static List<int> m_List_new_pet = new List<int>();

    public static void Add_new_pet( int _pet_t_id )
    {
        m_List_new_pet.Add( _pet_t_id );
    }

    public static void Clear_new_pets()
    {
        m_List_new_pet.Clear();
    }

    public static bool Is_new_pet_by_pet_id( int _id )
    {
        if( m_List_new_pet.Contains( _id ) == true )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true if any pet in group column _id is new. It throws KeyNotFoundException if _id is
    /// outside 0..6 or Initialize has not run.
    /// </summary>
    public static bool Is_new_pet_by_group_id( int _id )
    {
        List<int> _pet_id = m_Dic_pet_sorted_by_group[_id];
        for( int i = 0; i < _pet_id.Count; ++i )
        {
            int key = _pet_id[i];
            if( Is_new_pet_by_pet_id( key ) == true )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Empties both row tables and replaces each of the seven group lists with a new empty list, so
    /// pet ids from an earlier load are dropped.
    /// </summary>
    public static void Initialize()
    {
        for( int i = 0; i < m_List_avatar.Count; ++i )
        {
            col_data _data = m_List_avatar[i];
            _data = null;
        }
        m_List_avatar.Clear();

        for( int i = 0; i < m_List_pet.Count; ++i )
        {
            col_data _data = m_List_pet[i];
            _data = null;
        }
        m_List_pet.Clear();

        for( int i = 0; i < 7; ++i )
        {
            m_Dic_pet_sorted_by_group[i] = new List<int>();
        }

    }

    /// <summary>
    /// Parses every CSV row into a col_data and appends it to the table chosen by _type. int.Parse
    /// throws if a numeric field is missing or not a number. Loading the same type twice without
    /// Initialize duplicates rows and group entries.
    /// </summary>
    public static void Load( col_data.eType _type, sdCSVFile csv )
    {
        List<col_data> _list_csv = get_table_all( _type );

        for( int i = 0; i < csv.Count; i++ )
        {
            sdHashtable table_item = csv.ValueByIndex( i ) as sdHashtable;
            col_data _col_data = new col_data();
            _col_data.IDX           = int.Parse( table_item["IDX"] as string );
            _col_data.ItemId        = int.Parse( table_item["ItemId"] as string );
            _col_data.Grade         = int.Parse( table_item["Grade"] as string );
            _col_data.mark_type     = (col_data.eMark)int.Parse( table_item["mark"] as string );

            // Only pet rows read the G0..G6 columns and feed the group index.
            if( _type == col_data.eType.pet )
            {
                for( int g = 0; g < 7; ++g )
                {
                    string _key = string.Format( "G{0}", g );
                    string _key_text = string.Format( "G{0}text", g );

                    _col_data.G_num[g] = int.Parse( table_item[_key] as string );
                    _col_data.G_text[g] = table_item[_key_text] as string;

                    //存入伙伴分组信息
                    int _g_key = _col_data.G_num[g];
                    // Zero means the pet is not in this group. For example, ItemId 1001 with G2 =
                    // 3 is added to group list 2; the value 3 itself is not stored in the index.
                    if( _g_key != 0 )
                    {
                        m_Dic_pet_sorted_by_group[g].Add( _col_data.ItemId );
                    }
                }
            }

            _col_data.str_get_info = table_item["Getinfo"] as string;

            // Both pet and avatar rows read the five condition columns C0..C4.
            for( int c = 0; c < 5; ++c )
            {
                string _key = string.Format( "C{0}", c );
                string _key_text = string.Format( "C{0}text", c );

                _col_data.C_num[c] = int.Parse( table_item[_key] as string );
                _col_data.C_text[c] = table_item[_key_text] as string;
            }

            _list_csv.Add( _col_data );
            _col_data = null;
            table_item = null;
        }
    }

    /// <summary>
    /// Any type other than pet maps to the avatar table.
    /// </summary>
    private static List<col_data> get_table_all( col_data.eType _type )
    {
        List<col_data> _list = null;
        if( _type == col_data.eType.pet )
        {
            _list = m_List_pet;
        }
        else
        {
            _list = m_List_avatar;
        }
        return _list;
    }

    /// <summary>
    /// Buckets rows by G_num[_key_idx], sorts each bucket with sort_by_grade, and then refills the
    /// same list object in ascending key order, so later reads of the table see the new order.
    /// Example: rows (G=2, Grade 3), (G=1, Grade 5), (G=2, Grade 1) end up as (1,5), (2,3), (2,1).
    /// </summary>
    private static void sort_by_group( col_data.eType _type, int _key_idx )
    {
        List<col_data> _list_origin = get_table_all( _type );

        Dictionary<int, List<col_data>> _Dic_map = new Dictionary<int, List<col_data>>();
        for( int i = 0; i < _list_origin.Count; i++ )
        {
            col_data _data = _list_origin[i];
            int _g_value = _data.G_num[_key_idx];

            if( _Dic_map.ContainsKey( _g_value ) == true )
            {
                _Dic_map[_g_value].Add( _data );
            }
            else
            {
                _Dic_map[_g_value] = new List<col_data>();
                _Dic_map[_g_value].Add( _data );
            }
        }

        //将key 从小到大 存入表格
        List<int> _List_key = new List<int>();
        foreach( var _item in _Dic_map )
        {
            _List_key.Add( _item.Key );
        }
        _List_key.Sort();       //组序号 从小到大

        for( int i = 0; i < _List_key.Count; i++ )
        {
            int _key = _List_key[i];
            List<col_data> _list = _Dic_map[_key];
            sort_by_grade( ref _list );
        }

        // The list is only cleared after every row is held in a bucket, so no row is lost.
        _list_origin.Clear();

        for( int i = 0; i < _List_key.Count; i++ )
        {
            int _key = _List_key[i];
            List<col_data> _list = _Dic_map[_key];
            _list_origin.AddRange( _list );
        }

        //资源释放
        foreach( var _item in _Dic_map )
        {
            List<col_data> _list = _item.Value;
            _list.Clear();
            _list = null;
        }
        _Dic_map = null;

        _List_key.Clear();
        _List_key = null;

    }

    /// <summary>
    /// Same steps as sort_by_group, but bucketed by the condition value C_num[_key_idx].
    /// </summary>
    private static void sort_by_condition( col_data.eType _type, int _key_idx )
    {
        List<col_data> _list_origin = get_table_all( _type );

        Dictionary<int, List<col_data>> _Dic_map = new Dictionary<int, List<col_data>>();
        for( int i = 0; i < _list_origin.Count; i++ )
        {
            col_data _data = _list_origin[i];
            int _c_value = _data.C_num[_key_idx];

            if( _Dic_map.ContainsKey( _c_value ) == true )
            {
                _Dic_map[_c_value].Add( _data );
            }
            else
            {
                _Dic_map[_c_value] = new List<col_data>();
                _Dic_map[_c_value].Add( _data );
            }
        }

        //将key 从小到大 存入表格
        List<int> _List_key = new List<int>();
        foreach( var _item in _Dic_map )
        {
            _List_key.Add( _item.Key );
        }
        _List_key.Sort();       //组序号 从小到大

        for( int i = 0; i < _List_key.Count; i++ )
        {
            int _key = _List_key[i];
            List<col_data> _list = _Dic_map[_key];
            sort_by_grade( ref _list );
        }

        _list_origin.Clear();

        for( int i = 0; i < _List_key.Count; i++ )
        {
            int _key = _List_key[i];
            List<col_data> _list = _Dic_map[_key];
            _list_origin.AddRange( _list );
        }

        //资源释放
        foreach( var _item in _Dic_map )
        {
            List<col_data> _list = _item.Value;
            _list.Clear();
            _list = null;
        }
        _Dic_map = null;

        _List_key.Clear();
        _List_key = null;

    }

    /// <summary>
    /// Reorders the given list in place: higher Grade first, and within one Grade higher IDX first.
    /// Example: (Grade 2, IDX 5), (Grade 3, IDX 1), (Grade 2, IDX 9) becomes (3,1), (2,9), (2,5).
    /// </summary>
    private static void sort_by_grade( ref List<col_data> _list_origin )
    {
        Dictionary<int, List<col_data>> _Dic_map = new Dictionary<int, List<col_data>>();
        for( int i = 0; i < _list_origin.Count; i++ )
        {
            col_data _data = _list_origin[i];
            int _g_value = _data.Grade;

            if( _Dic_map.ContainsKey( _g_value ) == true )
            {
                _Dic_map[_g_value].Add( _data );
            }
            else
            {
                _Dic_map[_g_value] = new List<col_data>();
                _Dic_map[_g_value].Add( _data );
            }
        }

        //将key 从小到大 存入表格
        List<int> _List_key = new List<int>();
        foreach( var _item in _Dic_map )
        {
            _List_key.Add( _item.Key );
        }
        _List_key.Sort();       //组序号 从小到大
        // Reversing the ascending sort gives descending grades.
        _List_key.Reverse();    //翻转   ==大到小排序

        for( int i = 0; i < _List_key.Count; i++ )
        {
            int _key = _List_key[i];
            List<col_data> _list = _Dic_map[_key];
            _list.Sort( compare_idx_desc );
        }

        _list_origin.Clear();

        for( int i = 0; i < _List_key.Count; i++ )
        {
            int _key = _List_key[i];
            List<col_data> _list = _Dic_map[_key];
            _list_origin.AddRange( _list );
        }

        //资源释放
        foreach( var _item in _Dic_map )
        {
            List<col_data> _list = _item.Value;
            _list.Clear();
            _list = null;
        }
        _Dic_map = null;

        _List_key.Clear();
        _List_key = null;
    }

    private static int compare_idx_asc( col_data _a, col_data _b )
    {
        return ( _a.IDX >= _b.IDX ) ? 1 : -1;
    }

    /// <summary>
    /// Returns 1 when a.IDX &lt;= b.IDX, so a larger IDX sorts first. For example, comparing IDX 3
    /// with IDX 7 gives 1, which puts 7 before 3.
    /// </summary>
    private static int compare_idx_desc( col_data _a, col_data _b )
    {
        return ( _a.IDX <= _b.IDX ) ? 1 : -1;
    }

    /// <summary>
    /// Sorts the table by group column _g_key_idx, then walks it and adds a "0_" header to
    /// m_List_result each time the group value changes, followed by a "1_" entry for each row. Rows
    /// with group value 0 are left out of the result.
    /// </summary>
    public static void do_sort_by_group( col_data.eType _type, int _g_key_idx )
    {
        List<col_data> _list_origin = get_table_all( _type );

        sort_by_group( _type, _g_key_idx );

        //下面是输出测试
        string _all = string.Empty;
        // Starting at -1 makes the first included row emit a header, since group values are
        // compared against it.
        int _history = -1;
        m_List_result.Clear();
        for( int i = 0; i < _list_origin.Count; ++i )
        {
            col_data _data = _list_origin[i];
            int _group_value = _data.G_num[_g_key_idx];
            // Zero sorts before any positive value, so skipped rows all come before the positive
            // groups.
            if( _group_value == 0 )
            {
                continue;
            }
            string _group_text = _data.G_text[_g_key_idx];

            string _str = string.Empty;
            if( _history != _group_value )
            {
                _history = _group_value;
                _all += "-------" + _group_value + "," + _group_text + "-------\n";

                _str = string.Format( "0_" + _group_text );
                m_List_result.Add( _str );
            }
            _all += _data.IDX.ToString("D2") + "," + _data.ItemId + "\n";

            // For example, ItemId 1001 with a mark whose int value is 2 gives "1_1001_2".
            _str = string.Format( "1_" + _data.ItemId + "_" + (int)_data.mark_type );
            m_List_result.Add( _str );
        }
        _list_origin = null;
    }

    /// <summary>
    /// Works like do_sort_by_group, but keys on C_num and does not skip zero values, so every row
    /// appears in m_List_result. The text dump is also written with EyeUtil.Log.
    /// </summary>
    public static void do_sort_by_condition( col_data.eType _type, int _c_key_idx )
    {
        List<col_data> _list_origin = get_table_all( _type );

        sort_by_condition( _type, _c_key_idx );

        //下面是输出测试
        string _all = string.Empty;
        int _history = -1;
        m_List_result.Clear();
        for( int i = 0; i < _list_origin.Count; ++i )
        {
            col_data _data = _list_origin[i];
            int _cond_value = _data.C_num[_c_key_idx];
            string _cond_text = _data.C_text[_c_key_idx];

            string _str = string.Empty;
            if( _history != _cond_value )
            {
                _history = _cond_value;
                _all += "-------" + _cond_value + "," + _cond_text + "-------\n";

                _str = string.Format( "0_" + _cond_text );
                m_List_result.Add( _str );
            }
            _all += _data.IDX.ToString( "D2" ) + "," + _data.ItemId + "\n";

            _str = string.Format( "1_" + _data.ItemId + "_" + (int)_data.mark_type );
            m_List_result.Add( _str );
        }
        _list_origin = null;

        EyeUtil.Log( _all );
    }

    /// <summary>
    /// Returns the Getinfo text of the first row with a matching ItemId, or an empty string if
    /// there is none.
    /// </summary>
    public static string Get_getinfo( col_data.eType _type, int _template_id )
    {
        string _str = string.Empty;
        List<col_data> _list = get_table_all( _type );
        for( int i = 0; i < _list.Count; ++i )
        {
            col_data _data = _list[i];
            if( _data.ItemId == _template_id )
            {
                _str = _data.str_get_info;
                break;
            }
        }
        return _str;
    }

    /// <summary>
    /// Resets the tables first so the load callbacks have empty group lists to fill. Both files use
    /// the same callback, which tells them apart by path.
    /// </summary>
    public static void __test_load_All()
    {
        Initialize();

        sdCSVFile.Load( "$Conf_ko/Collecting_pet.txt", new CSVLoadCallBack( __OnFinishLoad ), true, true );
        sdCSVFile.Load( "$Conf_ko/Collecting_avatar.txt", new CSVLoadCallBack( __OnFinishLoad ), true, true );
    }

    /// <summary>
    /// Any path other than the pet file is loaded as avatar data.
    /// </summary>
    public static void __OnFinishLoad( string path, sdCSVFile csv )
    {
        if( path == "$Conf_ko/Collecting_pet.txt" )
        {
            Load( col_data.eType.pet, csv );
        }
        else
        {
            Load( col_data.eType.avatar, csv );
        }
    }
}
