namespace Dratara.TimeAndAttendance.Strings {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Misc {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Misc() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dratara.TimeAndAttendance.Strings.Misc", typeof(Misc).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string m001 {
            get {
                return ResourceManager.GetString("m001", resourceCulture);
            }
        }
        
        internal static string m002 {
            get {
                return ResourceManager.GetString("m002", resourceCulture);
            }
        }
        
        internal static string m003 {
            get {
                return ResourceManager.GetString("m003", resourceCulture);
            }
        }
        
        internal static string m004 {
            get {
                return ResourceManager.GetString("m004", resourceCulture);
            }
        }
        
        internal static string m005 {
            get {
                return ResourceManager.GetString("m005", resourceCulture);
            }
        }
        
        internal static string m006 {
            get {
                return ResourceManager.GetString("m006", resourceCulture);
            }
        }
        
        internal static string m007 {
            get {
                return ResourceManager.GetString("m007", resourceCulture);
            }
        }
        
        internal static string m008 {
            get {
                return ResourceManager.GetString("m008", resourceCulture);
            }
        }
        
        internal static string m009 {
            get {
                return ResourceManager.GetString("m009", resourceCulture);
            }
        }
        
        internal static string m010 {
            get {
                return ResourceManager.GetString("m010", resourceCulture);
            }
        }
        
        internal static string m011 {
            get {
                return ResourceManager.GetString("m011", resourceCulture);
            }
        }
        
        internal static string m012 {
            get {
                return ResourceManager.GetString("m012", resourceCulture);
            }
        }
        
        internal static string m013 {
            get {
                return ResourceManager.GetString("m013", resourceCulture);
            }
        }
        
        internal static string m014 {
            get {
                return ResourceManager.GetString("m014", resourceCulture);
            }
        }
        
        internal static string m015 {
            get {
                return ResourceManager.GetString("m015", resourceCulture);
            }
        }
        
        internal static string m016 {
            get {
                return ResourceManager.GetString("m016", resourceCulture);
            }
        }
        
        internal static string m017 {
            get {
                return ResourceManager.GetString("m017", resourceCulture);
            }
        }
        
        internal static string m018 {
            get {
                return ResourceManager.GetString("m018", resourceCulture);
            }
        }
        
        internal static string m019 {
            get {
                return ResourceManager.GetString("m019", resourceCulture);
            }
        }
        
        internal static string m020 {
            get {
                return ResourceManager.GetString("m020", resourceCulture);
            }
        }
        
        internal static string m021 {
            get {
                return ResourceManager.GetString("m021", resourceCulture);
            }
        }
        
        internal static string m022 {
            get {
                return ResourceManager.GetString("m022", resourceCulture);
            }
        }
        
        internal static string m023 {
            get {
                return ResourceManager.GetString("m023", resourceCulture);
            }
        }
        
        internal static string m024 {
            get {
                return ResourceManager.GetString("m024", resourceCulture);
            }
        }
        
        internal static string m025 {
            get {
                return ResourceManager.GetString("m025", resourceCulture);
            }
        }
        
        internal static string m026 {
            get {
                return ResourceManager.GetString("m026", resourceCulture);
            }
        }
        
        internal static string m027 {
            get {
                return ResourceManager.GetString("m027", resourceCulture);
            }
        }
        
        internal static string m028 {
            get {
                return ResourceManager.GetString("m028", resourceCulture);
            }
        }
        
        internal static string m029 {
            get {
                return ResourceManager.GetString("m029", resourceCulture);
            }
        }
        
        internal static string m030 {
            get {
                return ResourceManager.GetString("m030", resourceCulture);
            }
        }
        
        internal static string m031 {
            get {
                return ResourceManager.GetString("m031", resourceCulture);
            }
        }
        
        internal static string m032 {
            get {
                return ResourceManager.GetString("m032", resourceCulture);
            }
        }
        
        internal static string m033 {
            get {
                return ResourceManager.GetString("m033", resourceCulture);
            }
        }
        
        internal static string m034 {
            get {
                return ResourceManager.GetString("m034", resourceCulture);
            }
        }
        
        internal static string m035 {
            get {
                return ResourceManager.GetString("m035", resourceCulture);
            }
        }
        
        internal static string m036 {
            get {
                return ResourceManager.GetString("m036", resourceCulture);
            }
        }
        
        internal static string m037 {
            get {
                return ResourceManager.GetString("m037", resourceCulture);
            }
        }
        
        internal static string m038 {
            get {
                return ResourceManager.GetString("m038", resourceCulture);
            }
        }
        
        internal static string m039 {
            get {
                return ResourceManager.GetString("m039", resourceCulture);
            }
        }
        
        internal static string m040 {
            get {
                return ResourceManager.GetString("m040", resourceCulture);
            }
        }
        
        internal static string m041 {
            get {
                return ResourceManager.GetString("m041", resourceCulture);
            }
        }
        
        internal static string m042 {
            get {
                return ResourceManager.GetString("m042", resourceCulture);
            }
        }
        
        internal static string m043 {
            get {
                return ResourceManager.GetString("m043", resourceCulture);
            }
        }
        
        internal static string m044 {
            get {
                return ResourceManager.GetString("m044", resourceCulture);
            }
        }
        
        internal static string m045 {
            get {
                return ResourceManager.GetString("m045", resourceCulture);
            }
        }
        
        internal static string m046 {
            get {
                return ResourceManager.GetString("m046", resourceCulture);
            }
        }
        
        internal static string m047 {
            get {
                return ResourceManager.GetString("m047", resourceCulture);
            }
        }
        
        internal static string m048 {
            get {
                return ResourceManager.GetString("m048", resourceCulture);
            }
        }
        
        internal static string m049 {
            get {
                return ResourceManager.GetString("m049", resourceCulture);
            }
        }
        
        internal static string m050 {
            get {
                return ResourceManager.GetString("m050", resourceCulture);
            }
        }
        
        internal static string m051 {
            get {
                return ResourceManager.GetString("m051", resourceCulture);
            }
        }
        
        internal static string m052 {
            get {
                return ResourceManager.GetString("m052", resourceCulture);
            }
        }
        
        internal static string m053 {
            get {
                return ResourceManager.GetString("m053", resourceCulture);
            }
        }
        
        internal static string m054 {
            get {
                return ResourceManager.GetString("m054", resourceCulture);
            }
        }
        
        internal static string m055 {
            get {
                return ResourceManager.GetString("m055", resourceCulture);
            }
        }
        
        internal static string m056 {
            get {
                return ResourceManager.GetString("m056", resourceCulture);
            }
        }
        
        internal static string m057 {
            get {
                return ResourceManager.GetString("m057", resourceCulture);
            }
        }
        
        internal static string m058 {
            get {
                return ResourceManager.GetString("m058", resourceCulture);
            }
        }
        
        internal static string m059 {
            get {
                return ResourceManager.GetString("m059", resourceCulture);
            }
        }
        
        internal static string m060 {
            get {
                return ResourceManager.GetString("m060", resourceCulture);
            }
        }
        
        internal static string m061 {
            get {
                return ResourceManager.GetString("m061", resourceCulture);
            }
        }
        
        internal static string m062 {
            get {
                return ResourceManager.GetString("m062", resourceCulture);
            }
        }
        
        internal static string m063 {
            get {
                return ResourceManager.GetString("m063", resourceCulture);
            }
        }
        
        internal static string m064 {
            get {
                return ResourceManager.GetString("m064", resourceCulture);
            }
        }
        
        internal static string m065 {
            get {
                return ResourceManager.GetString("m065", resourceCulture);
            }
        }
        
        internal static string m066 {
            get {
                return ResourceManager.GetString("m066", resourceCulture);
            }
        }
        
        internal static string m067 {
            get {
                return ResourceManager.GetString("m067", resourceCulture);
            }
        }
        
        internal static string m068 {
            get {
                return ResourceManager.GetString("m068", resourceCulture);
            }
        }
        
        internal static string m069 {
            get {
                return ResourceManager.GetString("m069", resourceCulture);
            }
        }
        
        internal static string m070 {
            get {
                return ResourceManager.GetString("m070", resourceCulture);
            }
        }
        
        internal static string m071 {
            get {
                return ResourceManager.GetString("m071", resourceCulture);
            }
        }
        
        internal static string m072 {
            get {
                return ResourceManager.GetString("m072", resourceCulture);
            }
        }
        
        internal static string m073 {
            get {
                return ResourceManager.GetString("m073", resourceCulture);
            }
        }
        
        internal static string m074 {
            get {
                return ResourceManager.GetString("m074", resourceCulture);
            }
        }
        
        internal static string m075 {
            get {
                return ResourceManager.GetString("m075", resourceCulture);
            }
        }
        
        internal static string m076 {
            get {
                return ResourceManager.GetString("m076", resourceCulture);
            }
        }
        
        internal static string m077 {
            get {
                return ResourceManager.GetString("m077", resourceCulture);
            }
        }
        
        internal static string m078 {
            get {
                return ResourceManager.GetString("m078", resourceCulture);
            }
        }
        
        internal static string m079 {
            get {
                return ResourceManager.GetString("m079", resourceCulture);
            }
        }
        
        internal static string m080 {
            get {
                return ResourceManager.GetString("m080", resourceCulture);
            }
        }
        
        internal static string m081 {
            get {
                return ResourceManager.GetString("m081", resourceCulture);
            }
        }
        
        internal static string m082 {
            get {
                return ResourceManager.GetString("m082", resourceCulture);
            }
        }
        
        internal static string m083 {
            get {
                return ResourceManager.GetString("m083", resourceCulture);
            }
        }
        
        internal static string m084 {
            get {
                return ResourceManager.GetString("m084", resourceCulture);
            }
        }
        
        internal static string m085 {
            get {
                return ResourceManager.GetString("m085", resourceCulture);
            }
        }
        
        internal static string m086 {
            get {
                return ResourceManager.GetString("m086", resourceCulture);
            }
        }
        
        internal static string m087 {
            get {
                return ResourceManager.GetString("m087", resourceCulture);
            }
        }
        
        internal static string m088 {
            get {
                return ResourceManager.GetString("m088", resourceCulture);
            }
        }
        
        internal static string m089 {
            get {
                return ResourceManager.GetString("m089", resourceCulture);
            }
        }
        
        internal static string m090 {
            get {
                return ResourceManager.GetString("m090", resourceCulture);
            }
        }
        
        internal static string m091 {
            get {
                return ResourceManager.GetString("m091", resourceCulture);
            }
        }
        
        internal static string m092 {
            get {
                return ResourceManager.GetString("m092", resourceCulture);
            }
        }
        
        internal static string m093 {
            get {
                return ResourceManager.GetString("m093", resourceCulture);
            }
        }
        
        internal static string m094 {
            get {
                return ResourceManager.GetString("m094", resourceCulture);
            }
        }
        
        internal static string m095 {
            get {
                return ResourceManager.GetString("m095", resourceCulture);
            }
        }
        
        internal static string m096 {
            get {
                return ResourceManager.GetString("m096", resourceCulture);
            }
        }
        
        internal static string m097 {
            get {
                return ResourceManager.GetString("m097", resourceCulture);
            }
        }
        
        internal static string m098 {
            get {
                return ResourceManager.GetString("m098", resourceCulture);
            }
        }
        
        internal static string m099 {
            get {
                return ResourceManager.GetString("m099", resourceCulture);
            }
        }
        
        internal static string m100 {
            get {
                return ResourceManager.GetString("m100", resourceCulture);
            }
        }
        
        internal static string m101 {
            get {
                return ResourceManager.GetString("m101", resourceCulture);
            }
        }
        
        internal static string m102 {
            get {
                return ResourceManager.GetString("m102", resourceCulture);
            }
        }
        
        internal static string m103 {
            get {
                return ResourceManager.GetString("m103", resourceCulture);
            }
        }
        
        internal static string m104 {
            get {
                return ResourceManager.GetString("m104", resourceCulture);
            }
        }
        
        internal static string m105 {
            get {
                return ResourceManager.GetString("m105", resourceCulture);
            }
        }
        
        internal static string m106 {
            get {
                return ResourceManager.GetString("m106", resourceCulture);
            }
        }
        
        internal static string m107 {
            get {
                return ResourceManager.GetString("m107", resourceCulture);
            }
        }
        
        internal static string m108 {
            get {
                return ResourceManager.GetString("m108", resourceCulture);
            }
        }
        
        internal static string m109 {
            get {
                return ResourceManager.GetString("m109", resourceCulture);
            }
        }
        
        internal static string m110 {
            get {
                return ResourceManager.GetString("m110", resourceCulture);
            }
        }
        
        internal static string m111 {
            get {
                return ResourceManager.GetString("m111", resourceCulture);
            }
        }
        
        internal static string m112 {
            get {
                return ResourceManager.GetString("m112", resourceCulture);
            }
        }
        
        internal static string m113 {
            get {
                return ResourceManager.GetString("m113", resourceCulture);
            }
        }
        
        internal static string m114 {
            get {
                return ResourceManager.GetString("m114", resourceCulture);
            }
        }
        
        internal static string m115 {
            get {
                return ResourceManager.GetString("m115", resourceCulture);
            }
        }
        
        internal static string m116 {
            get {
                return ResourceManager.GetString("m116", resourceCulture);
            }
        }
        
        internal static string m117 {
            get {
                return ResourceManager.GetString("m117", resourceCulture);
            }
        }
        
        internal static string m118 {
            get {
                return ResourceManager.GetString("m118", resourceCulture);
            }
        }
        
        internal static string m119 {
            get {
                return ResourceManager.GetString("m119", resourceCulture);
            }
        }
        
        internal static string m120 {
            get {
                return ResourceManager.GetString("m120", resourceCulture);
            }
        }
        
        internal static string m121 {
            get {
                return ResourceManager.GetString("m121", resourceCulture);
            }
        }
        
        internal static string m122 {
            get {
                return ResourceManager.GetString("m122", resourceCulture);
            }
        }
        
        internal static string m123 {
            get {
                return ResourceManager.GetString("m123", resourceCulture);
            }
        }
        
        internal static string m124 {
            get {
                return ResourceManager.GetString("m124", resourceCulture);
            }
        }
        
        internal static string m125 {
            get {
                return ResourceManager.GetString("m125", resourceCulture);
            }
        }
        
        internal static string m126 {
            get {
                return ResourceManager.GetString("m126", resourceCulture);
            }
        }
        
        internal static string m127 {
            get {
                return ResourceManager.GetString("m127", resourceCulture);
            }
        }
        
        internal static string m128 {
            get {
                return ResourceManager.GetString("m128", resourceCulture);
            }
        }
        
        internal static string m129 {
            get {
                return ResourceManager.GetString("m129", resourceCulture);
            }
        }
        
        internal static string m130 {
            get {
                return ResourceManager.GetString("m130", resourceCulture);
            }
        }
        
        internal static string m131 {
            get {
                return ResourceManager.GetString("m131", resourceCulture);
            }
        }
        
        internal static string m132 {
            get {
                return ResourceManager.GetString("m132", resourceCulture);
            }
        }
        
        internal static string m133 {
            get {
                return ResourceManager.GetString("m133", resourceCulture);
            }
        }
        
        internal static string m134 {
            get {
                return ResourceManager.GetString("m134", resourceCulture);
            }
        }
        
        internal static string m135 {
            get {
                return ResourceManager.GetString("m135", resourceCulture);
            }
        }
        
        internal static string m136 {
            get {
                return ResourceManager.GetString("m136", resourceCulture);
            }
        }
        
        internal static string m137 {
            get {
                return ResourceManager.GetString("m137", resourceCulture);
            }
        }
        
        internal static string m138 {
            get {
                return ResourceManager.GetString("m138", resourceCulture);
            }
        }
        
        internal static string m139 {
            get {
                return ResourceManager.GetString("m139", resourceCulture);
            }
        }
        
        internal static string m140 {
            get {
                return ResourceManager.GetString("m140", resourceCulture);
            }
        }
        
        internal static string m141 {
            get {
                return ResourceManager.GetString("m141", resourceCulture);
            }
        }
        
        internal static string m142 {
            get {
                return ResourceManager.GetString("m142", resourceCulture);
            }
        }
        
        internal static string m143 {
            get {
                return ResourceManager.GetString("m143", resourceCulture);
            }
        }
        
        internal static string m144 {
            get {
                return ResourceManager.GetString("m144", resourceCulture);
            }
        }
        
        internal static string m145 {
            get {
                return ResourceManager.GetString("m145", resourceCulture);
            }
        }
        
        internal static string m146 {
            get {
                return ResourceManager.GetString("m146", resourceCulture);
            }
        }
        
        internal static string m147 {
            get {
                return ResourceManager.GetString("m147", resourceCulture);
            }
        }
        
        internal static string m148 {
            get {
                return ResourceManager.GetString("m148", resourceCulture);
            }
        }
        
        internal static string m149 {
            get {
                return ResourceManager.GetString("m149", resourceCulture);
            }
        }
        
        internal static string m150 {
            get {
                return ResourceManager.GetString("m150", resourceCulture);
            }
        }
        
        internal static string m151 {
            get {
                return ResourceManager.GetString("m151", resourceCulture);
            }
        }
        
        internal static string m152 {
            get {
                return ResourceManager.GetString("m152", resourceCulture);
            }
        }
        
        internal static string m153 {
            get {
                return ResourceManager.GetString("m153", resourceCulture);
            }
        }
        
        internal static string m154 {
            get {
                return ResourceManager.GetString("m154", resourceCulture);
            }
        }
        
        internal static string m155 {
            get {
                return ResourceManager.GetString("m155", resourceCulture);
            }
        }
        
        internal static string m156 {
            get {
                return ResourceManager.GetString("m156", resourceCulture);
            }
        }
        
        internal static string m157 {
            get {
                return ResourceManager.GetString("m157", resourceCulture);
            }
        }
        
        internal static string m158 {
            get {
                return ResourceManager.GetString("m158", resourceCulture);
            }
        }
        
        internal static string m159 {
            get {
                return ResourceManager.GetString("m159", resourceCulture);
            }
        }
        
        internal static string m160 {
            get {
                return ResourceManager.GetString("m160", resourceCulture);
            }
        }
        
        internal static string m161 {
            get {
                return ResourceManager.GetString("m161", resourceCulture);
            }
        }
        
        internal static string m162 {
            get {
                return ResourceManager.GetString("m162", resourceCulture);
            }
        }
        
        internal static string m163 {
            get {
                return ResourceManager.GetString("m163", resourceCulture);
            }
        }
        
        internal static string m164 {
            get {
                return ResourceManager.GetString("m164", resourceCulture);
            }
        }
        
        internal static string m165 {
            get {
                return ResourceManager.GetString("m165", resourceCulture);
            }
        }
        
        internal static string m166 {
            get {
                return ResourceManager.GetString("m166", resourceCulture);
            }
        }
        
        internal static string m167 {
            get {
                return ResourceManager.GetString("m167", resourceCulture);
            }
        }
        
        internal static string m168 {
            get {
                return ResourceManager.GetString("m168", resourceCulture);
            }
        }
        
        internal static string m169 {
            get {
                return ResourceManager.GetString("m169", resourceCulture);
            }
        }
        
        internal static string m170 {
            get {
                return ResourceManager.GetString("m170", resourceCulture);
            }
        }
        
        internal static string m171 {
            get {
                return ResourceManager.GetString("m171", resourceCulture);
            }
        }
        
        internal static string m172 {
            get {
                return ResourceManager.GetString("m172", resourceCulture);
            }
        }
        
        internal static string m173 {
            get {
                return ResourceManager.GetString("m173", resourceCulture);
            }
        }
        
        internal static string m174 {
            get {
                return ResourceManager.GetString("m174", resourceCulture);
            }
        }
        
        internal static string m175 {
            get {
                return ResourceManager.GetString("m175", resourceCulture);
            }
        }
        
        internal static string m176 {
            get {
                return ResourceManager.GetString("m176", resourceCulture);
            }
        }
        
        internal static string m177 {
            get {
                return ResourceManager.GetString("m177", resourceCulture);
            }
        }
        
        internal static string m178 {
            get {
                return ResourceManager.GetString("m178", resourceCulture);
            }
        }
        
        internal static string m179 {
            get {
                return ResourceManager.GetString("m179", resourceCulture);
            }
        }
        
        internal static string m180 {
            get {
                return ResourceManager.GetString("m180", resourceCulture);
            }
        }
        
        internal static string m181 {
            get {
                return ResourceManager.GetString("m181", resourceCulture);
            }
        }
        
        internal static string m182 {
            get {
                return ResourceManager.GetString("m182", resourceCulture);
            }
        }
        
        internal static string m183 {
            get {
                return ResourceManager.GetString("m183", resourceCulture);
            }
        }
        
        internal static string m184 {
            get {
                return ResourceManager.GetString("m184", resourceCulture);
            }
        }
        
        internal static string m185 {
            get {
                return ResourceManager.GetString("m185", resourceCulture);
            }
        }
        
        internal static string m186 {
            get {
                return ResourceManager.GetString("m186", resourceCulture);
            }
        }
        
        internal static string m187 {
            get {
                return ResourceManager.GetString("m187", resourceCulture);
            }
        }
        
        internal static string m188 {
            get {
                return ResourceManager.GetString("m188", resourceCulture);
            }
        }
        
        internal static string m189 {
            get {
                return ResourceManager.GetString("m189", resourceCulture);
            }
        }
        
        internal static string m190 {
            get {
                return ResourceManager.GetString("m190", resourceCulture);
            }
        }
        
        internal static string m191 {
            get {
                return ResourceManager.GetString("m191", resourceCulture);
            }
        }
        
        internal static string m192 {
            get {
                return ResourceManager.GetString("m192", resourceCulture);
            }
        }
        
        internal static string m193 {
            get {
                return ResourceManager.GetString("m193", resourceCulture);
            }
        }
        
        internal static string m194 {
            get {
                return ResourceManager.GetString("m194", resourceCulture);
            }
        }
        
        internal static string m195 {
            get {
                return ResourceManager.GetString("m195", resourceCulture);
            }
        }
        
        internal static string m196 {
            get {
                return ResourceManager.GetString("m196", resourceCulture);
            }
        }
        
        internal static string m197 {
            get {
                return ResourceManager.GetString("m197", resourceCulture);
            }
        }
        
        internal static string m198 {
            get {
                return ResourceManager.GetString("m198", resourceCulture);
            }
        }
        
        internal static string m199 {
            get {
                return ResourceManager.GetString("m199", resourceCulture);
            }
        }
        
        internal static string m200 {
            get {
                return ResourceManager.GetString("m200", resourceCulture);
            }
        }
        
        internal static string m201 {
            get {
                return ResourceManager.GetString("m201", resourceCulture);
            }
        }
        
        internal static string m202 {
            get {
                return ResourceManager.GetString("m202", resourceCulture);
            }
        }
        
        internal static string m203 {
            get {
                return ResourceManager.GetString("m203", resourceCulture);
            }
        }
        
        internal static string m204 {
            get {
                return ResourceManager.GetString("m204", resourceCulture);
            }
        }
        
        internal static string m205 {
            get {
                return ResourceManager.GetString("m205", resourceCulture);
            }
        }
        
        internal static string m206 {
            get {
                return ResourceManager.GetString("m206", resourceCulture);
            }
        }
        
        internal static string m207 {
            get {
                return ResourceManager.GetString("m207", resourceCulture);
            }
        }
        
        internal static string m208 {
            get {
                return ResourceManager.GetString("m208", resourceCulture);
            }
        }
        
        internal static string m209 {
            get {
                return ResourceManager.GetString("m209", resourceCulture);
            }
        }
        
        internal static string m210 {
            get {
                return ResourceManager.GetString("m210", resourceCulture);
            }
        }
        
        internal static string m211 {
            get {
                return ResourceManager.GetString("m211", resourceCulture);
            }
        }
        
        internal static string m212 {
            get {
                return ResourceManager.GetString("m212", resourceCulture);
            }
        }
        
        internal static string m213 {
            get {
                return ResourceManager.GetString("m213", resourceCulture);
            }
        }
        
        internal static string m214 {
            get {
                return ResourceManager.GetString("m214", resourceCulture);
            }
        }
        
        internal static string m215 {
            get {
                return ResourceManager.GetString("m215", resourceCulture);
            }
        }
        
        internal static string m216 {
            get {
                return ResourceManager.GetString("m216", resourceCulture);
            }
        }
        
        internal static string m217 {
            get {
                return ResourceManager.GetString("m217", resourceCulture);
            }
        }
        
        internal static string m218 {
            get {
                return ResourceManager.GetString("m218", resourceCulture);
            }
        }
        
        internal static string m219 {
            get {
                return ResourceManager.GetString("m219", resourceCulture);
            }
        }
        
        internal static string m220 {
            get {
                return ResourceManager.GetString("m220", resourceCulture);
            }
        }
        
        internal static string m221 {
            get {
                return ResourceManager.GetString("m221", resourceCulture);
            }
        }
        
        internal static string m222 {
            get {
                return ResourceManager.GetString("m222", resourceCulture);
            }
        }
        
        internal static string m223 {
            get {
                return ResourceManager.GetString("m223", resourceCulture);
            }
        }
        
        internal static string m224 {
            get {
                return ResourceManager.GetString("m224", resourceCulture);
            }
        }
        
        internal static string m225 {
            get {
                return ResourceManager.GetString("m225", resourceCulture);
            }
        }
        
        internal static string m226 {
            get {
                return ResourceManager.GetString("m226", resourceCulture);
            }
        }
        
        internal static string m227 {
            get {
                return ResourceManager.GetString("m227", resourceCulture);
            }
        }
        
        internal static string m228 {
            get {
                return ResourceManager.GetString("m228", resourceCulture);
            }
        }
        
        internal static string m229 {
            get {
                return ResourceManager.GetString("m229", resourceCulture);
            }
        }
        
        internal static string m230 {
            get {
                return ResourceManager.GetString("m230", resourceCulture);
            }
        }
        
        internal static string m231 {
            get {
                return ResourceManager.GetString("m231", resourceCulture);
            }
        }
        
        internal static string m232 {
            get {
                return ResourceManager.GetString("m232", resourceCulture);
            }
        }
        
        internal static string m233 {
            get {
                return ResourceManager.GetString("m233", resourceCulture);
            }
        }
        
        internal static string m234 {
            get {
                return ResourceManager.GetString("m234", resourceCulture);
            }
        }
        
        internal static string m235 {
            get {
                return ResourceManager.GetString("m235", resourceCulture);
            }
        }
        
        internal static string m236 {
            get {
                return ResourceManager.GetString("m236", resourceCulture);
            }
        }
        
        internal static string m237 {
            get {
                return ResourceManager.GetString("m237", resourceCulture);
            }
        }
        
        internal static string m238 {
            get {
                return ResourceManager.GetString("m238", resourceCulture);
            }
        }
        
        internal static string m239 {
            get {
                return ResourceManager.GetString("m239", resourceCulture);
            }
        }
        
        internal static string m240 {
            get {
                return ResourceManager.GetString("m240", resourceCulture);
            }
        }
        
        internal static string m241 {
            get {
                return ResourceManager.GetString("m241", resourceCulture);
            }
        }
        
        internal static string m242 {
            get {
                return ResourceManager.GetString("m242", resourceCulture);
            }
        }
        
        internal static string m243 {
            get {
                return ResourceManager.GetString("m243", resourceCulture);
            }
        }
        
        internal static string m244 {
            get {
                return ResourceManager.GetString("m244", resourceCulture);
            }
        }
        
        internal static string m245 {
            get {
                return ResourceManager.GetString("m245", resourceCulture);
            }
        }
        
        internal static string m246 {
            get {
                return ResourceManager.GetString("m246", resourceCulture);
            }
        }
        
        internal static string m247 {
            get {
                return ResourceManager.GetString("m247", resourceCulture);
            }
        }
        
        internal static string m248 {
            get {
                return ResourceManager.GetString("m248", resourceCulture);
            }
        }
        
        internal static string m249 {
            get {
                return ResourceManager.GetString("m249", resourceCulture);
            }
        }
        
        internal static string m250 {
            get {
                return ResourceManager.GetString("m250", resourceCulture);
            }
        }
        
        internal static string m251 {
            get {
                return ResourceManager.GetString("m251", resourceCulture);
            }
        }
        
        internal static string m252 {
            get {
                return ResourceManager.GetString("m252", resourceCulture);
            }
        }
        
        internal static string m253 {
            get {
                return ResourceManager.GetString("m253", resourceCulture);
            }
        }
        
        internal static string m254 {
            get {
                return ResourceManager.GetString("m254", resourceCulture);
            }
        }
        
        internal static string m255 {
            get {
                return ResourceManager.GetString("m255", resourceCulture);
            }
        }
        
        internal static string m256 {
            get {
                return ResourceManager.GetString("m256", resourceCulture);
            }
        }
        
        internal static string m257 {
            get {
                return ResourceManager.GetString("m257", resourceCulture);
            }
        }
        
        internal static string m258 {
            get {
                return ResourceManager.GetString("m258", resourceCulture);
            }
        }
        
        internal static string m259 {
            get {
                return ResourceManager.GetString("m259", resourceCulture);
            }
        }
        
        internal static string m260 {
            get {
                return ResourceManager.GetString("m260", resourceCulture);
            }
        }
        
        internal static string m261 {
            get {
                return ResourceManager.GetString("m261", resourceCulture);
            }
        }
        
        internal static string m262 {
            get {
                return ResourceManager.GetString("m262", resourceCulture);
            }
        }
        
        internal static string m263 {
            get {
                return ResourceManager.GetString("m263", resourceCulture);
            }
        }
        
        internal static string m264 {
            get {
                return ResourceManager.GetString("m264", resourceCulture);
            }
        }
        
        internal static string m265 {
            get {
                return ResourceManager.GetString("m265", resourceCulture);
            }
        }
        
        internal static string m266 {
            get {
                return ResourceManager.GetString("m266", resourceCulture);
            }
        }
        
        internal static string m267 {
            get {
                return ResourceManager.GetString("m267", resourceCulture);
            }
        }
        
        internal static string m268 {
            get {
                return ResourceManager.GetString("m268", resourceCulture);
            }
        }
        
        internal static string m269 {
            get {
                return ResourceManager.GetString("m269", resourceCulture);
            }
        }
        
        internal static string m270 {
            get {
                return ResourceManager.GetString("m270", resourceCulture);
            }
        }
        
        internal static string m271 {
            get {
                return ResourceManager.GetString("m271", resourceCulture);
            }
        }
        
        internal static string m272 {
            get {
                return ResourceManager.GetString("m272", resourceCulture);
            }
        }
        
        internal static string m273 {
            get {
                return ResourceManager.GetString("m273", resourceCulture);
            }
        }
        
        internal static string m274 {
            get {
                return ResourceManager.GetString("m274", resourceCulture);
            }
        }
        
        internal static string m275 {
            get {
                return ResourceManager.GetString("m275", resourceCulture);
            }
        }
        
        internal static string m276 {
            get {
                return ResourceManager.GetString("m276", resourceCulture);
            }
        }
        
        internal static string m277 {
            get {
                return ResourceManager.GetString("m277", resourceCulture);
            }
        }
        
        internal static string m278 {
            get {
                return ResourceManager.GetString("m278", resourceCulture);
            }
        }
        
        internal static string m279 {
            get {
                return ResourceManager.GetString("m279", resourceCulture);
            }
        }
        
        internal static string m280 {
            get {
                return ResourceManager.GetString("m280", resourceCulture);
            }
        }
        
        internal static string m281 {
            get {
                return ResourceManager.GetString("m281", resourceCulture);
            }
        }
        
        internal static string m282 {
            get {
                return ResourceManager.GetString("m282", resourceCulture);
            }
        }
        
        internal static string m283 {
            get {
                return ResourceManager.GetString("m283", resourceCulture);
            }
        }
        
        internal static string m284 {
            get {
                return ResourceManager.GetString("m284", resourceCulture);
            }
        }
        
        internal static string m285 {
            get {
                return ResourceManager.GetString("m285", resourceCulture);
            }
        }
        
        internal static string m286 {
            get {
                return ResourceManager.GetString("m286", resourceCulture);
            }
        }
        
        internal static string m287 {
            get {
                return ResourceManager.GetString("m287", resourceCulture);
            }
        }
        
        internal static string m288 {
            get {
                return ResourceManager.GetString("m288", resourceCulture);
            }
        }
        
        internal static string m289 {
            get {
                return ResourceManager.GetString("m289", resourceCulture);
            }
        }
        
        internal static string m290 {
            get {
                return ResourceManager.GetString("m290", resourceCulture);
            }
        }
        
        internal static string m291 {
            get {
                return ResourceManager.GetString("m291", resourceCulture);
            }
        }
        
        internal static string m292 {
            get {
                return ResourceManager.GetString("m292", resourceCulture);
            }
        }
        
        internal static string m293 {
            get {
                return ResourceManager.GetString("m293", resourceCulture);
            }
        }
        
        internal static string m294 {
            get {
                return ResourceManager.GetString("m294", resourceCulture);
            }
        }
        
        internal static string m295 {
            get {
                return ResourceManager.GetString("m295", resourceCulture);
            }
        }
        
        internal static string m296 {
            get {
                return ResourceManager.GetString("m296", resourceCulture);
            }
        }
        
        internal static string m297 {
            get {
                return ResourceManager.GetString("m297", resourceCulture);
            }
        }
        
        internal static string m298 {
            get {
                return ResourceManager.GetString("m298", resourceCulture);
            }
        }
        
        internal static string m299 {
            get {
                return ResourceManager.GetString("m299", resourceCulture);
            }
        }
        
        internal static string m300 {
            get {
                return ResourceManager.GetString("m300", resourceCulture);
            }
        }
        
        internal static string m301 {
            get {
                return ResourceManager.GetString("m301", resourceCulture);
            }
        }
        
        internal static string m302 {
            get {
                return ResourceManager.GetString("m302", resourceCulture);
            }
        }
        
        internal static string m303 {
            get {
                return ResourceManager.GetString("m303", resourceCulture);
            }
        }
        
        internal static string m304 {
            get {
                return ResourceManager.GetString("m304", resourceCulture);
            }
        }
        
        internal static string m305 {
            get {
                return ResourceManager.GetString("m305", resourceCulture);
            }
        }
        
        internal static string m306 {
            get {
                return ResourceManager.GetString("m306", resourceCulture);
            }
        }
        
        internal static string m307 {
            get {
                return ResourceManager.GetString("m307", resourceCulture);
            }
        }
        
        internal static string m308 {
            get {
                return ResourceManager.GetString("m308", resourceCulture);
            }
        }
        
        internal static string m309 {
            get {
                return ResourceManager.GetString("m309", resourceCulture);
            }
        }
        
        internal static string m310 {
            get {
                return ResourceManager.GetString("m310", resourceCulture);
            }
        }
        
        internal static string m311 {
            get {
                return ResourceManager.GetString("m311", resourceCulture);
            }
        }
        
        internal static string m312 {
            get {
                return ResourceManager.GetString("m312", resourceCulture);
            }
        }
        
        internal static string m313 {
            get {
                return ResourceManager.GetString("m313", resourceCulture);
            }
        }
        
        internal static string m314 {
            get {
                return ResourceManager.GetString("m314", resourceCulture);
            }
        }
        
        internal static string m315 {
            get {
                return ResourceManager.GetString("m315", resourceCulture);
            }
        }
        
        internal static string m316 {
            get {
                return ResourceManager.GetString("m316", resourceCulture);
            }
        }
        
        internal static string m317 {
            get {
                return ResourceManager.GetString("m317", resourceCulture);
            }
        }
        
        internal static string m318 {
            get {
                return ResourceManager.GetString("m318", resourceCulture);
            }
        }
        
        internal static string m319 {
            get {
                return ResourceManager.GetString("m319", resourceCulture);
            }
        }
        
        internal static string m320 {
            get {
                return ResourceManager.GetString("m320", resourceCulture);
            }
        }
        
        internal static string m321 {
            get {
                return ResourceManager.GetString("m321", resourceCulture);
            }
        }
        
        internal static string m322 {
            get {
                return ResourceManager.GetString("m322", resourceCulture);
            }
        }
        
        internal static string m323 {
            get {
                return ResourceManager.GetString("m323", resourceCulture);
            }
        }
        
        internal static string m324 {
            get {
                return ResourceManager.GetString("m324", resourceCulture);
            }
        }
        
        internal static string m325 {
            get {
                return ResourceManager.GetString("m325", resourceCulture);
            }
        }
        
        internal static string m326 {
            get {
                return ResourceManager.GetString("m326", resourceCulture);
            }
        }
        
        internal static string m327 {
            get {
                return ResourceManager.GetString("m327", resourceCulture);
            }
        }
        
        internal static string m328 {
            get {
                return ResourceManager.GetString("m328", resourceCulture);
            }
        }
        
        internal static string m329 {
            get {
                return ResourceManager.GetString("m329", resourceCulture);
            }
        }
        
        internal static string m330 {
            get {
                return ResourceManager.GetString("m330", resourceCulture);
            }
        }
        
        internal static string m331 {
            get {
                return ResourceManager.GetString("m331", resourceCulture);
            }
        }
        
        internal static string m332 {
            get {
                return ResourceManager.GetString("m332", resourceCulture);
            }
        }
        
        internal static string m333 {
            get {
                return ResourceManager.GetString("m333", resourceCulture);
            }
        }
        
        internal static string m334 {
            get {
                return ResourceManager.GetString("m334", resourceCulture);
            }
        }
        
        internal static string m335 {
            get {
                return ResourceManager.GetString("m335", resourceCulture);
            }
        }
        
        internal static string m336 {
            get {
                return ResourceManager.GetString("m336", resourceCulture);
            }
        }
        
        internal static string m337 {
            get {
                return ResourceManager.GetString("m337", resourceCulture);
            }
        }
        
        internal static string m338 {
            get {
                return ResourceManager.GetString("m338", resourceCulture);
            }
        }
        
        internal static string m339 {
            get {
                return ResourceManager.GetString("m339", resourceCulture);
            }
        }
        
        internal static string m340 {
            get {
                return ResourceManager.GetString("m340", resourceCulture);
            }
        }
        
        internal static string m341 {
            get {
                return ResourceManager.GetString("m341", resourceCulture);
            }
        }
        
        internal static string m342 {
            get {
                return ResourceManager.GetString("m342", resourceCulture);
            }
        }
        
        internal static string m343 {
            get {
                return ResourceManager.GetString("m343", resourceCulture);
            }
        }
        
        internal static string m344 {
            get {
                return ResourceManager.GetString("m344", resourceCulture);
            }
        }
        
        internal static string m345 {
            get {
                return ResourceManager.GetString("m345", resourceCulture);
            }
        }
        
        internal static string m346 {
            get {
                return ResourceManager.GetString("m346", resourceCulture);
            }
        }
        
        internal static string m347 {
            get {
                return ResourceManager.GetString("m347", resourceCulture);
            }
        }
        
        internal static string m348 {
            get {
                return ResourceManager.GetString("m348", resourceCulture);
            }
        }
        
        internal static string m349 {
            get {
                return ResourceManager.GetString("m349", resourceCulture);
            }
        }
        
        internal static string m350 {
            get {
                return ResourceManager.GetString("m350", resourceCulture);
            }
        }
        
        internal static string m351 {
            get {
                return ResourceManager.GetString("m351", resourceCulture);
            }
        }
        
        internal static string m352 {
            get {
                return ResourceManager.GetString("m352", resourceCulture);
            }
        }
        
        internal static string m353 {
            get {
                return ResourceManager.GetString("m353", resourceCulture);
            }
        }
        
        internal static string m354 {
            get {
                return ResourceManager.GetString("m354", resourceCulture);
            }
        }
        
        internal static string m355 {
            get {
                return ResourceManager.GetString("m355", resourceCulture);
            }
        }
        
        internal static string m356 {
            get {
                return ResourceManager.GetString("m356", resourceCulture);
            }
        }
        
        internal static string m357 {
            get {
                return ResourceManager.GetString("m357", resourceCulture);
            }
        }
        
        internal static string m358 {
            get {
                return ResourceManager.GetString("m358", resourceCulture);
            }
        }
        
        internal static string m359 {
            get {
                return ResourceManager.GetString("m359", resourceCulture);
            }
        }
        
        internal static string m360 {
            get {
                return ResourceManager.GetString("m360", resourceCulture);
            }
        }
        
        internal static string m361 {
            get {
                return ResourceManager.GetString("m361", resourceCulture);
            }
        }
        
        internal static string m362 {
            get {
                return ResourceManager.GetString("m362", resourceCulture);
            }
        }
        
        internal static string m363 {
            get {
                return ResourceManager.GetString("m363", resourceCulture);
            }
        }
        
        internal static string m364 {
            get {
                return ResourceManager.GetString("m364", resourceCulture);
            }
        }
        
        internal static string m365 {
            get {
                return ResourceManager.GetString("m365", resourceCulture);
            }
        }
        
        internal static string m366 {
            get {
                return ResourceManager.GetString("m366", resourceCulture);
            }
        }
        
        internal static string m367 {
            get {
                return ResourceManager.GetString("m367", resourceCulture);
            }
        }
        
        internal static string m368 {
            get {
                return ResourceManager.GetString("m368", resourceCulture);
            }
        }
        
        internal static string m369 {
            get {
                return ResourceManager.GetString("m369", resourceCulture);
            }
        }
        
        internal static string m370 {
            get {
                return ResourceManager.GetString("m370", resourceCulture);
            }
        }
        
        internal static string m371 {
            get {
                return ResourceManager.GetString("m371", resourceCulture);
            }
        }
        
        internal static string m372 {
            get {
                return ResourceManager.GetString("m372", resourceCulture);
            }
        }
        
        internal static string m373 {
            get {
                return ResourceManager.GetString("m373", resourceCulture);
            }
        }
        
        internal static string m374 {
            get {
                return ResourceManager.GetString("m374", resourceCulture);
            }
        }
        
        internal static string m375 {
            get {
                return ResourceManager.GetString("m375", resourceCulture);
            }
        }
        
        internal static string m376 {
            get {
                return ResourceManager.GetString("m376", resourceCulture);
            }
        }
        
        internal static string m377 {
            get {
                return ResourceManager.GetString("m377", resourceCulture);
            }
        }
        
        internal static string m378 {
            get {
                return ResourceManager.GetString("m378", resourceCulture);
            }
        }
        
        internal static string m379 {
            get {
                return ResourceManager.GetString("m379", resourceCulture);
            }
        }
        
        internal static string m380 {
            get {
                return ResourceManager.GetString("m380", resourceCulture);
            }
        }
        
        internal static string m381 {
            get {
                return ResourceManager.GetString("m381", resourceCulture);
            }
        }
        
        internal static string m382 {
            get {
                return ResourceManager.GetString("m382", resourceCulture);
            }
        }
        
        internal static string m383 {
            get {
                return ResourceManager.GetString("m383", resourceCulture);
            }
        }
        
        internal static string m384 {
            get {
                return ResourceManager.GetString("m384", resourceCulture);
            }
        }
        
        internal static string m385 {
            get {
                return ResourceManager.GetString("m385", resourceCulture);
            }
        }
        
        internal static string m386 {
            get {
                return ResourceManager.GetString("m386", resourceCulture);
            }
        }
        
        internal static string m387 {
            get {
                return ResourceManager.GetString("m387", resourceCulture);
            }
        }
        
        internal static string m388 {
            get {
                return ResourceManager.GetString("m388", resourceCulture);
            }
        }
        
        internal static string m389 {
            get {
                return ResourceManager.GetString("m389", resourceCulture);
            }
        }
        
        internal static string m390 {
            get {
                return ResourceManager.GetString("m390", resourceCulture);
            }
        }
        
        internal static string m391 {
            get {
                return ResourceManager.GetString("m391", resourceCulture);
            }
        }
        
        internal static string m392 {
            get {
                return ResourceManager.GetString("m392", resourceCulture);
            }
        }
        
        internal static string m393 {
            get {
                return ResourceManager.GetString("m393", resourceCulture);
            }
        }
        
        internal static string m394 {
            get {
                return ResourceManager.GetString("m394", resourceCulture);
            }
        }
        
        internal static string m395 {
            get {
                return ResourceManager.GetString("m395", resourceCulture);
            }
        }
        
        internal static string m396 {
            get {
                return ResourceManager.GetString("m396", resourceCulture);
            }
        }
        
        internal static string m397 {
            get {
                return ResourceManager.GetString("m397", resourceCulture);
            }
        }
        
        internal static string m398 {
            get {
                return ResourceManager.GetString("m398", resourceCulture);
            }
        }
        
        internal static string m399 {
            get {
                return ResourceManager.GetString("m399", resourceCulture);
            }
        }
        
        internal static string m400 {
            get {
                return ResourceManager.GetString("m400", resourceCulture);
            }
        }
        
        internal static string m401 {
            get {
                return ResourceManager.GetString("m401", resourceCulture);
            }
        }
        
        internal static string m402 {
            get {
                return ResourceManager.GetString("m402", resourceCulture);
            }
        }
        
        internal static string m403 {
            get {
                return ResourceManager.GetString("m403", resourceCulture);
            }
        }
        
        internal static string m404 {
            get {
                return ResourceManager.GetString("m404", resourceCulture);
            }
        }
        
        internal static string m405 {
            get {
                return ResourceManager.GetString("m405", resourceCulture);
            }
        }
        
        internal static string m406 {
            get {
                return ResourceManager.GetString("m406", resourceCulture);
            }
        }
        
        internal static string m407 {
            get {
                return ResourceManager.GetString("m407", resourceCulture);
            }
        }
        
        internal static string m408 {
            get {
                return ResourceManager.GetString("m408", resourceCulture);
            }
        }
        
        internal static string m409 {
            get {
                return ResourceManager.GetString("m409", resourceCulture);
            }
        }
        
        internal static string m410 {
            get {
                return ResourceManager.GetString("m410", resourceCulture);
            }
        }
        
        internal static string m411 {
            get {
                return ResourceManager.GetString("m411", resourceCulture);
            }
        }
        
        internal static string m412 {
            get {
                return ResourceManager.GetString("m412", resourceCulture);
            }
        }
        
        internal static string m413 {
            get {
                return ResourceManager.GetString("m413", resourceCulture);
            }
        }
        
        internal static string m414 {
            get {
                return ResourceManager.GetString("m414", resourceCulture);
            }
        }
        
        internal static string m415 {
            get {
                return ResourceManager.GetString("m415", resourceCulture);
            }
        }
        
        internal static string m416 {
            get {
                return ResourceManager.GetString("m416", resourceCulture);
            }
        }
        
        internal static string m417 {
            get {
                return ResourceManager.GetString("m417", resourceCulture);
            }
        }
        
        internal static string m418 {
            get {
                return ResourceManager.GetString("m418", resourceCulture);
            }
        }
        
        internal static string m419 {
            get {
                return ResourceManager.GetString("m419", resourceCulture);
            }
        }
        
        internal static string m420 {
            get {
                return ResourceManager.GetString("m420", resourceCulture);
            }
        }
        
        internal static string m421 {
            get {
                return ResourceManager.GetString("m421", resourceCulture);
            }
        }
        
        internal static string m422 {
            get {
                return ResourceManager.GetString("m422", resourceCulture);
            }
        }
        
        internal static string m423 {
            get {
                return ResourceManager.GetString("m423", resourceCulture);
            }
        }
        
        internal static string m424 {
            get {
                return ResourceManager.GetString("m424", resourceCulture);
            }
        }
        
        internal static string m425 {
            get {
                return ResourceManager.GetString("m425", resourceCulture);
            }
        }
        
        internal static string m426 {
            get {
                return ResourceManager.GetString("m426", resourceCulture);
            }
        }
        
        internal static string m427 {
            get {
                return ResourceManager.GetString("m427", resourceCulture);
            }
        }
        
        internal static string m428 {
            get {
                return ResourceManager.GetString("m428", resourceCulture);
            }
        }
        
        internal static string m429 {
            get {
                return ResourceManager.GetString("m429", resourceCulture);
            }
        }
        
        internal static string m430 {
            get {
                return ResourceManager.GetString("m430", resourceCulture);
            }
        }
        
        internal static string m431 {
            get {
                return ResourceManager.GetString("m431", resourceCulture);
            }
        }
        
        internal static string m432 {
            get {
                return ResourceManager.GetString("m432", resourceCulture);
            }
        }
        
        internal static string m433 {
            get {
                return ResourceManager.GetString("m433", resourceCulture);
            }
        }
        
        internal static string m434 {
            get {
                return ResourceManager.GetString("m434", resourceCulture);
            }
        }
        
        internal static string m435 {
            get {
                return ResourceManager.GetString("m435", resourceCulture);
            }
        }
        
        internal static string m436 {
            get {
                return ResourceManager.GetString("m436", resourceCulture);
            }
        }
        
        internal static string m437 {
            get {
                return ResourceManager.GetString("m437", resourceCulture);
            }
        }
        
        internal static string m438 {
            get {
                return ResourceManager.GetString("m438", resourceCulture);
            }
        }
        
        internal static string m439 {
            get {
                return ResourceManager.GetString("m439", resourceCulture);
            }
        }
        
        internal static string m440 {
            get {
                return ResourceManager.GetString("m440", resourceCulture);
            }
        }
        
        internal static string m441 {
            get {
                return ResourceManager.GetString("m441", resourceCulture);
            }
        }
        
        internal static string m442 {
            get {
                return ResourceManager.GetString("m442", resourceCulture);
            }
        }
        
        internal static string m444 {
            get {
                return ResourceManager.GetString("m444", resourceCulture);
            }
        }
        
        internal static string m445 {
            get {
                return ResourceManager.GetString("m445", resourceCulture);
            }
        }
        
        internal static string m446 {
            get {
                return ResourceManager.GetString("m446", resourceCulture);
            }
        }
        
        internal static string m447 {
            get {
                return ResourceManager.GetString("m447", resourceCulture);
            }
        }
        
        internal static string m448 {
            get {
                return ResourceManager.GetString("m448", resourceCulture);
            }
        }
        
        internal static string m449 {
            get {
                return ResourceManager.GetString("m449", resourceCulture);
            }
        }
        
        internal static string m450 {
            get {
                return ResourceManager.GetString("m450", resourceCulture);
            }
        }
        
        internal static string m451 {
            get {
                return ResourceManager.GetString("m451", resourceCulture);
            }
        }
        
        internal static string m452 {
            get {
                return ResourceManager.GetString("m452", resourceCulture);
            }
        }
        
        internal static string m453 {
            get {
                return ResourceManager.GetString("m453", resourceCulture);
            }
        }
        
        internal static string m454 {
            get {
                return ResourceManager.GetString("m454", resourceCulture);
            }
        }
        
        internal static string m455 {
            get {
                return ResourceManager.GetString("m455", resourceCulture);
            }
        }
        
        internal static string m456 {
            get {
                return ResourceManager.GetString("m456", resourceCulture);
            }
        }
        
        internal static string m457 {
            get {
                return ResourceManager.GetString("m457", resourceCulture);
            }
        }
        
        internal static string m458 {
            get {
                return ResourceManager.GetString("m458", resourceCulture);
            }
        }
        
        internal static string m459 {
            get {
                return ResourceManager.GetString("m459", resourceCulture);
            }
        }
        
        internal static string m460 {
            get {
                return ResourceManager.GetString("m460", resourceCulture);
            }
        }
        
        internal static string m461 {
            get {
                return ResourceManager.GetString("m461", resourceCulture);
            }
        }
        
        internal static string m462 {
            get {
                return ResourceManager.GetString("m462", resourceCulture);
            }
        }
        
        internal static string m463 {
            get {
                return ResourceManager.GetString("m463", resourceCulture);
            }
        }
        
        internal static string m464 {
            get {
                return ResourceManager.GetString("m464", resourceCulture);
            }
        }
        
        internal static string m465 {
            get {
                return ResourceManager.GetString("m465", resourceCulture);
            }
        }
        
        internal static string m466 {
            get {
                return ResourceManager.GetString("m466", resourceCulture);
            }
        }
        
        internal static string m467 {
            get {
                return ResourceManager.GetString("m467", resourceCulture);
            }
        }
        
        internal static string m468 {
            get {
                return ResourceManager.GetString("m468", resourceCulture);
            }
        }
        
        internal static string m469 {
            get {
                return ResourceManager.GetString("m469", resourceCulture);
            }
        }
        
        internal static string m470 {
            get {
                return ResourceManager.GetString("m470", resourceCulture);
            }
        }
        
        internal static string m471 {
            get {
                return ResourceManager.GetString("m471", resourceCulture);
            }
        }
        
        internal static string m472 {
            get {
                return ResourceManager.GetString("m472", resourceCulture);
            }
        }
        
        internal static string m473 {
            get {
                return ResourceManager.GetString("m473", resourceCulture);
            }
        }
        
        internal static string m474 {
            get {
                return ResourceManager.GetString("m474", resourceCulture);
            }
        }
        
        internal static string m475 {
            get {
                return ResourceManager.GetString("m475", resourceCulture);
            }
        }
        
        internal static string m476 {
            get {
                return ResourceManager.GetString("m476", resourceCulture);
            }
        }
        
        internal static string m477 {
            get {
                return ResourceManager.GetString("m477", resourceCulture);
            }
        }
        
        internal static string m478 {
            get {
                return ResourceManager.GetString("m478", resourceCulture);
            }
        }
        
        internal static string m479 {
            get {
                return ResourceManager.GetString("m479", resourceCulture);
            }
        }
        
        internal static string m480 {
            get {
                return ResourceManager.GetString("m480", resourceCulture);
            }
        }
        
        internal static string m481 {
            get {
                return ResourceManager.GetString("m481", resourceCulture);
            }
        }
        
        internal static string m482 {
            get {
                return ResourceManager.GetString("m482", resourceCulture);
            }
        }
        
        internal static string m483 {
            get {
                return ResourceManager.GetString("m483", resourceCulture);
            }
        }
        
        internal static string m484 {
            get {
                return ResourceManager.GetString("m484", resourceCulture);
            }
        }
        
        internal static string m485 {
            get {
                return ResourceManager.GetString("m485", resourceCulture);
            }
        }
        
        internal static string m486 {
            get {
                return ResourceManager.GetString("m486", resourceCulture);
            }
        }
        
        internal static string m487 {
            get {
                return ResourceManager.GetString("m487", resourceCulture);
            }
        }
        
        internal static string m488 {
            get {
                return ResourceManager.GetString("m488", resourceCulture);
            }
        }
        
        internal static string m489 {
            get {
                return ResourceManager.GetString("m489", resourceCulture);
            }
        }
        
        internal static string m490 {
            get {
                return ResourceManager.GetString("m490", resourceCulture);
            }
        }
        
        internal static string m491 {
            get {
                return ResourceManager.GetString("m491", resourceCulture);
            }
        }
        
        internal static string m492 {
            get {
                return ResourceManager.GetString("m492", resourceCulture);
            }
        }
        
        internal static string m493 {
            get {
                return ResourceManager.GetString("m493", resourceCulture);
            }
        }
        
        internal static string m494 {
            get {
                return ResourceManager.GetString("m494", resourceCulture);
            }
        }
        
        internal static string m495 {
            get {
                return ResourceManager.GetString("m495", resourceCulture);
            }
        }
        
        internal static string m496 {
            get {
                return ResourceManager.GetString("m496", resourceCulture);
            }
        }
        
        internal static string m497 {
            get {
                return ResourceManager.GetString("m497", resourceCulture);
            }
        }
        
        internal static string m498 {
            get {
                return ResourceManager.GetString("m498", resourceCulture);
            }
        }
        
        internal static string m499 {
            get {
                return ResourceManager.GetString("m499", resourceCulture);
            }
        }
        
        internal static string m500 {
            get {
                return ResourceManager.GetString("m500", resourceCulture);
            }
        }
        
        internal static string m501 {
            get {
                return ResourceManager.GetString("m501", resourceCulture);
            }
        }
        
        internal static string m502 {
            get {
                return ResourceManager.GetString("m502", resourceCulture);
            }
        }
        
        internal static string m503 {
            get {
                return ResourceManager.GetString("m503", resourceCulture);
            }
        }
        
        internal static string m504 {
            get {
                return ResourceManager.GetString("m504", resourceCulture);
            }
        }
        
        internal static string m505 {
            get {
                return ResourceManager.GetString("m505", resourceCulture);
            }
        }
        
        internal static string m506 {
            get {
                return ResourceManager.GetString("m506", resourceCulture);
            }
        }
        
        internal static string m507 {
            get {
                return ResourceManager.GetString("m507", resourceCulture);
            }
        }
        
        internal static string m508 {
            get {
                return ResourceManager.GetString("m508", resourceCulture);
            }
        }
        
        internal static string m509 {
            get {
                return ResourceManager.GetString("m509", resourceCulture);
            }
        }
        
        internal static string m510 {
            get {
                return ResourceManager.GetString("m510", resourceCulture);
            }
        }
        
        internal static string m511 {
            get {
                return ResourceManager.GetString("m511", resourceCulture);
            }
        }
        
        internal static string m512 {
            get {
                return ResourceManager.GetString("m512", resourceCulture);
            }
        }
        
        internal static string m513 {
            get {
                return ResourceManager.GetString("m513", resourceCulture);
            }
        }
        
        internal static string m514 {
            get {
                return ResourceManager.GetString("m514", resourceCulture);
            }
        }
        
        internal static string m515 {
            get {
                return ResourceManager.GetString("m515", resourceCulture);
            }
        }
        
        internal static string m516 {
            get {
                return ResourceManager.GetString("m516", resourceCulture);
            }
        }
        
        internal static string m517 {
            get {
                return ResourceManager.GetString("m517", resourceCulture);
            }
        }
        
        internal static string m518 {
            get {
                return ResourceManager.GetString("m518", resourceCulture);
            }
        }
        
        internal static string m519 {
            get {
                return ResourceManager.GetString("m519", resourceCulture);
            }
        }
        
        internal static string m520 {
            get {
                return ResourceManager.GetString("m520", resourceCulture);
            }
        }
        
        internal static string m521 {
            get {
                return ResourceManager.GetString("m521", resourceCulture);
            }
        }
        
        internal static string m522 {
            get {
                return ResourceManager.GetString("m522", resourceCulture);
            }
        }
        
        internal static string m523 {
            get {
                return ResourceManager.GetString("m523", resourceCulture);
            }
        }
        
        internal static string m524 {
            get {
                return ResourceManager.GetString("m524", resourceCulture);
            }
        }
        
        internal static string m525 {
            get {
                return ResourceManager.GetString("m525", resourceCulture);
            }
        }
        
        internal static string m526 {
            get {
                return ResourceManager.GetString("m526", resourceCulture);
            }
        }
        
        internal static string m527 {
            get {
                return ResourceManager.GetString("m527", resourceCulture);
            }
        }
        
        internal static string m528 {
            get {
                return ResourceManager.GetString("m528", resourceCulture);
            }
        }
        
        internal static string m529 {
            get {
                return ResourceManager.GetString("m529", resourceCulture);
            }
        }
        
        internal static string m530 {
            get {
                return ResourceManager.GetString("m530", resourceCulture);
            }
        }
        
        internal static string m531 {
            get {
                return ResourceManager.GetString("m531", resourceCulture);
            }
        }
        
        internal static string m532 {
            get {
                return ResourceManager.GetString("m532", resourceCulture);
            }
        }
        
        internal static string m533 {
            get {
                return ResourceManager.GetString("m533", resourceCulture);
            }
        }
        
        internal static string m534 {
            get {
                return ResourceManager.GetString("m534", resourceCulture);
            }
        }
        
        internal static string m535 {
            get {
                return ResourceManager.GetString("m535", resourceCulture);
            }
        }
        
        internal static string m536 {
            get {
                return ResourceManager.GetString("m536", resourceCulture);
            }
        }
        
        internal static string m537 {
            get {
                return ResourceManager.GetString("m537", resourceCulture);
            }
        }
        
        internal static string m538 {
            get {
                return ResourceManager.GetString("m538", resourceCulture);
            }
        }
        
        internal static string m539 {
            get {
                return ResourceManager.GetString("m539", resourceCulture);
            }
        }
        
        internal static string m540 {
            get {
                return ResourceManager.GetString("m540", resourceCulture);
            }
        }
        
        internal static string m541 {
            get {
                return ResourceManager.GetString("m541", resourceCulture);
            }
        }
        
        internal static string m542 {
            get {
                return ResourceManager.GetString("m542", resourceCulture);
            }
        }
        
        internal static string m543 {
            get {
                return ResourceManager.GetString("m543", resourceCulture);
            }
        }
        
        internal static string m544 {
            get {
                return ResourceManager.GetString("m544", resourceCulture);
            }
        }
        
        internal static string m545 {
            get {
                return ResourceManager.GetString("m545", resourceCulture);
            }
        }
        
        internal static string m546 {
            get {
                return ResourceManager.GetString("m546", resourceCulture);
            }
        }
        
        internal static string m547 {
            get {
                return ResourceManager.GetString("m547", resourceCulture);
            }
        }
        
        internal static string m548 {
            get {
                return ResourceManager.GetString("m548", resourceCulture);
            }
        }
        
        internal static string m549 {
            get {
                return ResourceManager.GetString("m549", resourceCulture);
            }
        }
        
        internal static string m550 {
            get {
                return ResourceManager.GetString("m550", resourceCulture);
            }
        }
        
        internal static string m551 {
            get {
                return ResourceManager.GetString("m551", resourceCulture);
            }
        }
        
        internal static string m552 {
            get {
                return ResourceManager.GetString("m552", resourceCulture);
            }
        }
        
        internal static string m553 {
            get {
                return ResourceManager.GetString("m553", resourceCulture);
            }
        }
        
        internal static string m554 {
            get {
                return ResourceManager.GetString("m554", resourceCulture);
            }
        }
        
        internal static string m555 {
            get {
                return ResourceManager.GetString("m555", resourceCulture);
            }
        }
        
        internal static string m556 {
            get {
                return ResourceManager.GetString("m556", resourceCulture);
            }
        }
        
        internal static string m557 {
            get {
                return ResourceManager.GetString("m557", resourceCulture);
            }
        }
        
        internal static string m558 {
            get {
                return ResourceManager.GetString("m558", resourceCulture);
            }
        }
        
        internal static string m559 {
            get {
                return ResourceManager.GetString("m559", resourceCulture);
            }
        }
        
        internal static string m560 {
            get {
                return ResourceManager.GetString("m560", resourceCulture);
            }
        }
        
        internal static string m561 {
            get {
                return ResourceManager.GetString("m561", resourceCulture);
            }
        }
        
        internal static string m562 {
            get {
                return ResourceManager.GetString("m562", resourceCulture);
            }
        }
        
        internal static string m563 {
            get {
                return ResourceManager.GetString("m563", resourceCulture);
            }
        }
        
        internal static string m564 {
            get {
                return ResourceManager.GetString("m564", resourceCulture);
            }
        }
        
        internal static string m565 {
            get {
                return ResourceManager.GetString("m565", resourceCulture);
            }
        }
        
        internal static string m566 {
            get {
                return ResourceManager.GetString("m566", resourceCulture);
            }
        }
        
        internal static string m567 {
            get {
                return ResourceManager.GetString("m567", resourceCulture);
            }
        }
        
        internal static string m568 {
            get {
                return ResourceManager.GetString("m568", resourceCulture);
            }
        }
        
        internal static string m569 {
            get {
                return ResourceManager.GetString("m569", resourceCulture);
            }
        }
        
        internal static string m570 {
            get {
                return ResourceManager.GetString("m570", resourceCulture);
            }
        }
        
        internal static string m571 {
            get {
                return ResourceManager.GetString("m571", resourceCulture);
            }
        }
        
        internal static string m572 {
            get {
                return ResourceManager.GetString("m572", resourceCulture);
            }
        }
        
        internal static string m573 {
            get {
                return ResourceManager.GetString("m573", resourceCulture);
            }
        }
        
        internal static string m574 {
            get {
                return ResourceManager.GetString("m574", resourceCulture);
            }
        }
        
        internal static string m575 {
            get {
                return ResourceManager.GetString("m575", resourceCulture);
            }
        }
        
        internal static string m576 {
            get {
                return ResourceManager.GetString("m576", resourceCulture);
            }
        }
        
        internal static string m577 {
            get {
                return ResourceManager.GetString("m577", resourceCulture);
            }
        }
        
        internal static string m578 {
            get {
                return ResourceManager.GetString("m578", resourceCulture);
            }
        }
        
        internal static string m579 {
            get {
                return ResourceManager.GetString("m579", resourceCulture);
            }
        }
        
        internal static string m580 {
            get {
                return ResourceManager.GetString("m580", resourceCulture);
            }
        }
        
        internal static string m581 {
            get {
                return ResourceManager.GetString("m581", resourceCulture);
            }
        }
        
        internal static string m582 {
            get {
                return ResourceManager.GetString("m582", resourceCulture);
            }
        }
        
        internal static string m583 {
            get {
                return ResourceManager.GetString("m583", resourceCulture);
            }
        }
        
        internal static string m584 {
            get {
                return ResourceManager.GetString("m584", resourceCulture);
            }
        }
        
        internal static string m585 {
            get {
                return ResourceManager.GetString("m585", resourceCulture);
            }
        }
        
        internal static string m586 {
            get {
                return ResourceManager.GetString("m586", resourceCulture);
            }
        }
        
        internal static string m587 {
            get {
                return ResourceManager.GetString("m587", resourceCulture);
            }
        }
        
        internal static string m588 {
            get {
                return ResourceManager.GetString("m588", resourceCulture);
            }
        }
        
        internal static string m589 {
            get {
                return ResourceManager.GetString("m589", resourceCulture);
            }
        }
        
        internal static string m590 {
            get {
                return ResourceManager.GetString("m590", resourceCulture);
            }
        }
        
        internal static string m591 {
            get {
                return ResourceManager.GetString("m591", resourceCulture);
            }
        }
        
        internal static string m592 {
            get {
                return ResourceManager.GetString("m592", resourceCulture);
            }
        }
        
        internal static string m593 {
            get {
                return ResourceManager.GetString("m593", resourceCulture);
            }
        }
        
        internal static string m594 {
            get {
                return ResourceManager.GetString("m594", resourceCulture);
            }
        }
        
        internal static string m595 {
            get {
                return ResourceManager.GetString("m595", resourceCulture);
            }
        }
        
        internal static string m596 {
            get {
                return ResourceManager.GetString("m596", resourceCulture);
            }
        }
        
        internal static string m597 {
            get {
                return ResourceManager.GetString("m597", resourceCulture);
            }
        }
        
        internal static string m598 {
            get {
                return ResourceManager.GetString("m598", resourceCulture);
            }
        }
        
        internal static string m599 {
            get {
                return ResourceManager.GetString("m599", resourceCulture);
            }
        }
        
        internal static string m600 {
            get {
                return ResourceManager.GetString("m600", resourceCulture);
            }
        }
        
        internal static string m601 {
            get {
                return ResourceManager.GetString("m601", resourceCulture);
            }
        }
        
        internal static string m602 {
            get {
                return ResourceManager.GetString("m602", resourceCulture);
            }
        }
        
        internal static string m603 {
            get {
                return ResourceManager.GetString("m603", resourceCulture);
            }
        }
        
        internal static string m604 {
            get {
                return ResourceManager.GetString("m604", resourceCulture);
            }
        }
        
        internal static string m605 {
            get {
                return ResourceManager.GetString("m605", resourceCulture);
            }
        }
        
        internal static string m606 {
            get {
                return ResourceManager.GetString("m606", resourceCulture);
            }
        }
        
        internal static string m607 {
            get {
                return ResourceManager.GetString("m607", resourceCulture);
            }
        }
        
        internal static string m608 {
            get {
                return ResourceManager.GetString("m608", resourceCulture);
            }
        }
        
        internal static string m609 {
            get {
                return ResourceManager.GetString("m609", resourceCulture);
            }
        }
        
        internal static string m610 {
            get {
                return ResourceManager.GetString("m610", resourceCulture);
            }
        }
        
        internal static string m611 {
            get {
                return ResourceManager.GetString("m611", resourceCulture);
            }
        }
        
        internal static string m612 {
            get {
                return ResourceManager.GetString("m612", resourceCulture);
            }
        }
        
        internal static string m613 {
            get {
                return ResourceManager.GetString("m613", resourceCulture);
            }
        }
        
        internal static string m614 {
            get {
                return ResourceManager.GetString("m614", resourceCulture);
            }
        }
        
        internal static string m615 {
            get {
                return ResourceManager.GetString("m615", resourceCulture);
            }
        }
        
        internal static string m616 {
            get {
                return ResourceManager.GetString("m616", resourceCulture);
            }
        }
        
        internal static string m617 {
            get {
                return ResourceManager.GetString("m617", resourceCulture);
            }
        }
        
        internal static string m618 {
            get {
                return ResourceManager.GetString("m618", resourceCulture);
            }
        }
        
        internal static string m619 {
            get {
                return ResourceManager.GetString("m619", resourceCulture);
            }
        }
        
        internal static string m620 {
            get {
                return ResourceManager.GetString("m620", resourceCulture);
            }
        }
        
        internal static string m621 {
            get {
                return ResourceManager.GetString("m621", resourceCulture);
            }
        }
        
        internal static string m622 {
            get {
                return ResourceManager.GetString("m622", resourceCulture);
            }
        }
        
        internal static string m623 {
            get {
                return ResourceManager.GetString("m623", resourceCulture);
            }
        }
        
        internal static string m624 {
            get {
                return ResourceManager.GetString("m624", resourceCulture);
            }
        }
        
        internal static string m625 {
            get {
                return ResourceManager.GetString("m625", resourceCulture);
            }
        }
        
        internal static string m626 {
            get {
                return ResourceManager.GetString("m626", resourceCulture);
            }
        }
        
        internal static string m627 {
            get {
                return ResourceManager.GetString("m627", resourceCulture);
            }
        }
        
        internal static string m628 {
            get {
                return ResourceManager.GetString("m628", resourceCulture);
            }
        }
        
        internal static string m629 {
            get {
                return ResourceManager.GetString("m629", resourceCulture);
            }
        }
        
        internal static string m630 {
            get {
                return ResourceManager.GetString("m630", resourceCulture);
            }
        }
        
        internal static string m631 {
            get {
                return ResourceManager.GetString("m631", resourceCulture);
            }
        }
        
        internal static string m632 {
            get {
                return ResourceManager.GetString("m632", resourceCulture);
            }
        }
        
        internal static string m633 {
            get {
                return ResourceManager.GetString("m633", resourceCulture);
            }
        }
        
        internal static string m634 {
            get {
                return ResourceManager.GetString("m634", resourceCulture);
            }
        }
        
        internal static string m635 {
            get {
                return ResourceManager.GetString("m635", resourceCulture);
            }
        }
        
        internal static string m636 {
            get {
                return ResourceManager.GetString("m636", resourceCulture);
            }
        }
        
        internal static string m637 {
            get {
                return ResourceManager.GetString("m637", resourceCulture);
            }
        }
        
        internal static string m638 {
            get {
                return ResourceManager.GetString("m638", resourceCulture);
            }
        }
        
        internal static string m639 {
            get {
                return ResourceManager.GetString("m639", resourceCulture);
            }
        }
        
        internal static string m640 {
            get {
                return ResourceManager.GetString("m640", resourceCulture);
            }
        }
        
        internal static string m641 {
            get {
                return ResourceManager.GetString("m641", resourceCulture);
            }
        }
        
        internal static string m642 {
            get {
                return ResourceManager.GetString("m642", resourceCulture);
            }
        }
        
        internal static string m643 {
            get {
                return ResourceManager.GetString("m643", resourceCulture);
            }
        }
        
        internal static string m644 {
            get {
                return ResourceManager.GetString("m644", resourceCulture);
            }
        }
        
        internal static string m645 {
            get {
                return ResourceManager.GetString("m645", resourceCulture);
            }
        }
        
        internal static string m646 {
            get {
                return ResourceManager.GetString("m646", resourceCulture);
            }
        }
        
        internal static string m647 {
            get {
                return ResourceManager.GetString("m647", resourceCulture);
            }
        }
        
        internal static string m648 {
            get {
                return ResourceManager.GetString("m648", resourceCulture);
            }
        }
        
        internal static string m649 {
            get {
                return ResourceManager.GetString("m649", resourceCulture);
            }
        }
        
        internal static string m650 {
            get {
                return ResourceManager.GetString("m650", resourceCulture);
            }
        }
        
        internal static string m651 {
            get {
                return ResourceManager.GetString("m651", resourceCulture);
            }
        }
        
        internal static string m652 {
            get {
                return ResourceManager.GetString("m652", resourceCulture);
            }
        }
        
        internal static string m653 {
            get {
                return ResourceManager.GetString("m653", resourceCulture);
            }
        }
        
        internal static string m654 {
            get {
                return ResourceManager.GetString("m654", resourceCulture);
            }
        }
        
        internal static string m655 {
            get {
                return ResourceManager.GetString("m655", resourceCulture);
            }
        }
        
        internal static string m656 {
            get {
                return ResourceManager.GetString("m656", resourceCulture);
            }
        }
        
        internal static string m657 {
            get {
                return ResourceManager.GetString("m657", resourceCulture);
            }
        }
        
        internal static string m658 {
            get {
                return ResourceManager.GetString("m658", resourceCulture);
            }
        }
        
        internal static string m659 {
            get {
                return ResourceManager.GetString("m659", resourceCulture);
            }
        }
        
        internal static string m660 {
            get {
                return ResourceManager.GetString("m660", resourceCulture);
            }
        }
        
        internal static string m661 {
            get {
                return ResourceManager.GetString("m661", resourceCulture);
            }
        }
        
        internal static string m662 {
            get {
                return ResourceManager.GetString("m662", resourceCulture);
            }
        }
        
        internal static string m663 {
            get {
                return ResourceManager.GetString("m663", resourceCulture);
            }
        }
        
        internal static string m664 {
            get {
                return ResourceManager.GetString("m664", resourceCulture);
            }
        }
        
        internal static string m665 {
            get {
                return ResourceManager.GetString("m665", resourceCulture);
            }
        }
        
        internal static string m666 {
            get {
                return ResourceManager.GetString("m666", resourceCulture);
            }
        }
        
        internal static string m667 {
            get {
                return ResourceManager.GetString("m667", resourceCulture);
            }
        }
        
        internal static string m668 {
            get {
                return ResourceManager.GetString("m668", resourceCulture);
            }
        }
        
        internal static string m669 {
            get {
                return ResourceManager.GetString("m669", resourceCulture);
            }
        }
        
        internal static string m670 {
            get {
                return ResourceManager.GetString("m670", resourceCulture);
            }
        }
        
        internal static string m671 {
            get {
                return ResourceManager.GetString("m671", resourceCulture);
            }
        }
        
        internal static string m672 {
            get {
                return ResourceManager.GetString("m672", resourceCulture);
            }
        }
        
        internal static string m673 {
            get {
                return ResourceManager.GetString("m673", resourceCulture);
            }
        }
        
        internal static string m674 {
            get {
                return ResourceManager.GetString("m674", resourceCulture);
            }
        }
        
        internal static string m675 {
            get {
                return ResourceManager.GetString("m675", resourceCulture);
            }
        }
        
        internal static string m676 {
            get {
                return ResourceManager.GetString("m676", resourceCulture);
            }
        }
        
        internal static string m677 {
            get {
                return ResourceManager.GetString("m677", resourceCulture);
            }
        }
        
        internal static string m678 {
            get {
                return ResourceManager.GetString("m678", resourceCulture);
            }
        }
        
        internal static string m679 {
            get {
                return ResourceManager.GetString("m679", resourceCulture);
            }
        }
        
        internal static string m680 {
            get {
                return ResourceManager.GetString("m680", resourceCulture);
            }
        }
        
        internal static string m681 {
            get {
                return ResourceManager.GetString("m681", resourceCulture);
            }
        }
        
        internal static string m682 {
            get {
                return ResourceManager.GetString("m682", resourceCulture);
            }
        }
        
        internal static string m683 {
            get {
                return ResourceManager.GetString("m683", resourceCulture);
            }
        }
        
        internal static string m684 {
            get {
                return ResourceManager.GetString("m684", resourceCulture);
            }
        }
        
        internal static string m685 {
            get {
                return ResourceManager.GetString("m685", resourceCulture);
            }
        }
        
        internal static string m686 {
            get {
                return ResourceManager.GetString("m686", resourceCulture);
            }
        }
        
        internal static string m687 {
            get {
                return ResourceManager.GetString("m687", resourceCulture);
            }
        }
        
        internal static string m688 {
            get {
                return ResourceManager.GetString("m688", resourceCulture);
            }
        }
        
        internal static string m689 {
            get {
                return ResourceManager.GetString("m689", resourceCulture);
            }
        }
        
        internal static string m690 {
            get {
                return ResourceManager.GetString("m690", resourceCulture);
            }
        }
        
        internal static string m691 {
            get {
                return ResourceManager.GetString("m691", resourceCulture);
            }
        }
        
        internal static string m692 {
            get {
                return ResourceManager.GetString("m692", resourceCulture);
            }
        }
        
        internal static string m693 {
            get {
                return ResourceManager.GetString("m693", resourceCulture);
            }
        }
        
        internal static string m694 {
            get {
                return ResourceManager.GetString("m694", resourceCulture);
            }
        }
        
        internal static string m695 {
            get {
                return ResourceManager.GetString("m695", resourceCulture);
            }
        }
        
        internal static string m696 {
            get {
                return ResourceManager.GetString("m696", resourceCulture);
            }
        }
        
        internal static string m697 {
            get {
                return ResourceManager.GetString("m697", resourceCulture);
            }
        }
        
        internal static string m698 {
            get {
                return ResourceManager.GetString("m698", resourceCulture);
            }
        }
        
        internal static string m699 {
            get {
                return ResourceManager.GetString("m699", resourceCulture);
            }
        }
        
        internal static string m700 {
            get {
                return ResourceManager.GetString("m700", resourceCulture);
            }
        }
        
        internal static string m701 {
            get {
                return ResourceManager.GetString("m701", resourceCulture);
            }
        }
        
        internal static string m702 {
            get {
                return ResourceManager.GetString("m702", resourceCulture);
            }
        }
        
        internal static string m703 {
            get {
                return ResourceManager.GetString("m703", resourceCulture);
            }
        }
        
        internal static string m704 {
            get {
                return ResourceManager.GetString("m704", resourceCulture);
            }
        }
        
        internal static string m705 {
            get {
                return ResourceManager.GetString("m705", resourceCulture);
            }
        }
        
        internal static string m706 {
            get {
                return ResourceManager.GetString("m706", resourceCulture);
            }
        }
        
        internal static string m707 {
            get {
                return ResourceManager.GetString("m707", resourceCulture);
            }
        }
        
        internal static string m708 {
            get {
                return ResourceManager.GetString("m708", resourceCulture);
            }
        }
        
        internal static string m709 {
            get {
                return ResourceManager.GetString("m709", resourceCulture);
            }
        }
        
        internal static string m710 {
            get {
                return ResourceManager.GetString("m710", resourceCulture);
            }
        }
        
        internal static string m711 {
            get {
                return ResourceManager.GetString("m711", resourceCulture);
            }
        }
        
        internal static string m712 {
            get {
                return ResourceManager.GetString("m712", resourceCulture);
            }
        }
        
        internal static string m713 {
            get {
                return ResourceManager.GetString("m713", resourceCulture);
            }
        }
        
        internal static string m714 {
            get {
                return ResourceManager.GetString("m714", resourceCulture);
            }
        }
        
        internal static string m715 {
            get {
                return ResourceManager.GetString("m715", resourceCulture);
            }
        }
        
        internal static string m716 {
            get {
                return ResourceManager.GetString("m716", resourceCulture);
            }
        }
        
        internal static string m717 {
            get {
                return ResourceManager.GetString("m717", resourceCulture);
            }
        }
        
        internal static string m718 {
            get {
                return ResourceManager.GetString("m718", resourceCulture);
            }
        }
        
        internal static string m719 {
            get {
                return ResourceManager.GetString("m719", resourceCulture);
            }
        }
        
        internal static string m720 {
            get {
                return ResourceManager.GetString("m720", resourceCulture);
            }
        }
        
        internal static string m721 {
            get {
                return ResourceManager.GetString("m721", resourceCulture);
            }
        }
        
        internal static string m722 {
            get {
                return ResourceManager.GetString("m722", resourceCulture);
            }
        }
        
        internal static string m723 {
            get {
                return ResourceManager.GetString("m723", resourceCulture);
            }
        }
        
        internal static string m724 {
            get {
                return ResourceManager.GetString("m724", resourceCulture);
            }
        }
        
        internal static string m725 {
            get {
                return ResourceManager.GetString("m725", resourceCulture);
            }
        }
        
        internal static string m726 {
            get {
                return ResourceManager.GetString("m726", resourceCulture);
            }
        }
        
        internal static string m727 {
            get {
                return ResourceManager.GetString("m727", resourceCulture);
            }
        }
        
        internal static string m728 {
            get {
                return ResourceManager.GetString("m728", resourceCulture);
            }
        }
        
        internal static string m729 {
            get {
                return ResourceManager.GetString("m729", resourceCulture);
            }
        }
        
        internal static string m730 {
            get {
                return ResourceManager.GetString("m730", resourceCulture);
            }
        }
        
        internal static string m731 {
            get {
                return ResourceManager.GetString("m731", resourceCulture);
            }
        }
        
        internal static string m732 {
            get {
                return ResourceManager.GetString("m732", resourceCulture);
            }
        }
        
        internal static string m733 {
            get {
                return ResourceManager.GetString("m733", resourceCulture);
            }
        }
        
        internal static string m734 {
            get {
                return ResourceManager.GetString("m734", resourceCulture);
            }
        }
        
        internal static string m735 {
            get {
                return ResourceManager.GetString("m735", resourceCulture);
            }
        }
        
        internal static string m736 {
            get {
                return ResourceManager.GetString("m736", resourceCulture);
            }
        }
        
        internal static string m737 {
            get {
                return ResourceManager.GetString("m737", resourceCulture);
            }
        }
        
        internal static string m738 {
            get {
                return ResourceManager.GetString("m738", resourceCulture);
            }
        }
        
        internal static string m739 {
            get {
                return ResourceManager.GetString("m739", resourceCulture);
            }
        }
        
        internal static string m740 {
            get {
                return ResourceManager.GetString("m740", resourceCulture);
            }
        }
        
        internal static string m741 {
            get {
                return ResourceManager.GetString("m741", resourceCulture);
            }
        }
        
        internal static string m742 {
            get {
                return ResourceManager.GetString("m742", resourceCulture);
            }
        }
        
        internal static string m743 {
            get {
                return ResourceManager.GetString("m743", resourceCulture);
            }
        }
        
        internal static string m744 {
            get {
                return ResourceManager.GetString("m744", resourceCulture);
            }
        }
        
        internal static string m745 {
            get {
                return ResourceManager.GetString("m745", resourceCulture);
            }
        }
        
        internal static string m746 {
            get {
                return ResourceManager.GetString("m746", resourceCulture);
            }
        }
        
        internal static string m747 {
            get {
                return ResourceManager.GetString("m747", resourceCulture);
            }
        }
        
        internal static string m748 {
            get {
                return ResourceManager.GetString("m748", resourceCulture);
            }
        }
        
        internal static string m749 {
            get {
                return ResourceManager.GetString("m749", resourceCulture);
            }
        }
        
        internal static string m750 {
            get {
                return ResourceManager.GetString("m750", resourceCulture);
            }
        }
        
        internal static string m751 {
            get {
                return ResourceManager.GetString("m751", resourceCulture);
            }
        }
        
        internal static string m752 {
            get {
                return ResourceManager.GetString("m752", resourceCulture);
            }
        }
        
        internal static string m753 {
            get {
                return ResourceManager.GetString("m753", resourceCulture);
            }
        }
        
        internal static string m754 {
            get {
                return ResourceManager.GetString("m754", resourceCulture);
            }
        }
        
        internal static string m755 {
            get {
                return ResourceManager.GetString("m755", resourceCulture);
            }
        }
        
        internal static string m756 {
            get {
                return ResourceManager.GetString("m756", resourceCulture);
            }
        }
        
        internal static string m757 {
            get {
                return ResourceManager.GetString("m757", resourceCulture);
            }
        }
        
        internal static string m758 {
            get {
                return ResourceManager.GetString("m758", resourceCulture);
            }
        }
        
        internal static string m759 {
            get {
                return ResourceManager.GetString("m759", resourceCulture);
            }
        }
        
        internal static string m760 {
            get {
                return ResourceManager.GetString("m760", resourceCulture);
            }
        }
        
        internal static string m761 {
            get {
                return ResourceManager.GetString("m761", resourceCulture);
            }
        }
        
        internal static string m762 {
            get {
                return ResourceManager.GetString("m762", resourceCulture);
            }
        }
        
        internal static string m763 {
            get {
                return ResourceManager.GetString("m763", resourceCulture);
            }
        }
        
        internal static string m764 {
            get {
                return ResourceManager.GetString("m764", resourceCulture);
            }
        }
        
        internal static string m765 {
            get {
                return ResourceManager.GetString("m765", resourceCulture);
            }
        }
        
        internal static string m766 {
            get {
                return ResourceManager.GetString("m766", resourceCulture);
            }
        }
        
        internal static string m767 {
            get {
                return ResourceManager.GetString("m767", resourceCulture);
            }
        }
        
        internal static string m768 {
            get {
                return ResourceManager.GetString("m768", resourceCulture);
            }
        }
        
        internal static string m769 {
            get {
                return ResourceManager.GetString("m769", resourceCulture);
            }
        }
        
        internal static string m770 {
            get {
                return ResourceManager.GetString("m770", resourceCulture);
            }
        }
        
        internal static string m771 {
            get {
                return ResourceManager.GetString("m771", resourceCulture);
            }
        }
        
        internal static string m772 {
            get {
                return ResourceManager.GetString("m772", resourceCulture);
            }
        }
        
        internal static string m773 {
            get {
                return ResourceManager.GetString("m773", resourceCulture);
            }
        }
        
        internal static string m774 {
            get {
                return ResourceManager.GetString("m774", resourceCulture);
            }
        }
        
        internal static string m775 {
            get {
                return ResourceManager.GetString("m775", resourceCulture);
            }
        }
        
        internal static string m776 {
            get {
                return ResourceManager.GetString("m776", resourceCulture);
            }
        }
        
        internal static string m777 {
            get {
                return ResourceManager.GetString("m777", resourceCulture);
            }
        }
        
        internal static string m778 {
            get {
                return ResourceManager.GetString("m778", resourceCulture);
            }
        }
        
        internal static string m779 {
            get {
                return ResourceManager.GetString("m779", resourceCulture);
            }
        }
        
        internal static string m780 {
            get {
                return ResourceManager.GetString("m780", resourceCulture);
            }
        }
        
        internal static string m781 {
            get {
                return ResourceManager.GetString("m781", resourceCulture);
            }
        }
        
        internal static string m782 {
            get {
                return ResourceManager.GetString("m782", resourceCulture);
            }
        }
        
        internal static string m783 {
            get {
                return ResourceManager.GetString("m783", resourceCulture);
            }
        }
        
        internal static string m784 {
            get {
                return ResourceManager.GetString("m784", resourceCulture);
            }
        }
        
        internal static string m785 {
            get {
                return ResourceManager.GetString("m785", resourceCulture);
            }
        }
        
        internal static string m786 {
            get {
                return ResourceManager.GetString("m786", resourceCulture);
            }
        }
        
        internal static string m787 {
            get {
                return ResourceManager.GetString("m787", resourceCulture);
            }
        }
        
        internal static string m788 {
            get {
                return ResourceManager.GetString("m788", resourceCulture);
            }
        }
        
        internal static string m789 {
            get {
                return ResourceManager.GetString("m789", resourceCulture);
            }
        }
        
        internal static string m790 {
            get {
                return ResourceManager.GetString("m790", resourceCulture);
            }
        }
        
        internal static string m791 {
            get {
                return ResourceManager.GetString("m791", resourceCulture);
            }
        }
        
        internal static string m792 {
            get {
                return ResourceManager.GetString("m792", resourceCulture);
            }
        }
        
        internal static string m793 {
            get {
                return ResourceManager.GetString("m793", resourceCulture);
            }
        }
        
        internal static string m794 {
            get {
                return ResourceManager.GetString("m794", resourceCulture);
            }
        }
        
        internal static string m795 {
            get {
                return ResourceManager.GetString("m795", resourceCulture);
            }
        }
        
        internal static string m796 {
            get {
                return ResourceManager.GetString("m796", resourceCulture);
            }
        }
        
        internal static string m797 {
            get {
                return ResourceManager.GetString("m797", resourceCulture);
            }
        }
        
        internal static string m798 {
            get {
                return ResourceManager.GetString("m798", resourceCulture);
            }
        }
        
        internal static string m799 {
            get {
                return ResourceManager.GetString("m799", resourceCulture);
            }
        }
        
        internal static string m800 {
            get {
                return ResourceManager.GetString("m800", resourceCulture);
            }
        }
        
        internal static string m801 {
            get {
                return ResourceManager.GetString("m801", resourceCulture);
            }
        }
        
        internal static string m802 {
            get {
                return ResourceManager.GetString("m802", resourceCulture);
            }
        }
        
        internal static string m803 {
            get {
                return ResourceManager.GetString("m803", resourceCulture);
            }
        }
        
        internal static string m804 {
            get {
                return ResourceManager.GetString("m804", resourceCulture);
            }
        }
        
        internal static string m805 {
            get {
                return ResourceManager.GetString("m805", resourceCulture);
            }
        }
        
        internal static string m806 {
            get {
                return ResourceManager.GetString("m806", resourceCulture);
            }
        }
        
        internal static string m807 {
            get {
                return ResourceManager.GetString("m807", resourceCulture);
            }
        }
        
        internal static string m808 {
            get {
                return ResourceManager.GetString("m808", resourceCulture);
            }
        }
        
        internal static string m809 {
            get {
                return ResourceManager.GetString("m809", resourceCulture);
            }
        }
        
        internal static string m810 {
            get {
                return ResourceManager.GetString("m810", resourceCulture);
            }
        }
        
        internal static string m811 {
            get {
                return ResourceManager.GetString("m811", resourceCulture);
            }
        }
        
        internal static string m812 {
            get {
                return ResourceManager.GetString("m812", resourceCulture);
            }
        }
        
        internal static string m813 {
            get {
                return ResourceManager.GetString("m813", resourceCulture);
            }
        }
        
        internal static string m814 {
            get {
                return ResourceManager.GetString("m814", resourceCulture);
            }
        }
        
        internal static string m815 {
            get {
                return ResourceManager.GetString("m815", resourceCulture);
            }
        }
        
        internal static string m816 {
            get {
                return ResourceManager.GetString("m816", resourceCulture);
            }
        }
        
        internal static string m817 {
            get {
                return ResourceManager.GetString("m817", resourceCulture);
            }
        }
        
        internal static string m818 {
            get {
                return ResourceManager.GetString("m818", resourceCulture);
            }
        }
        
        internal static string m819 {
            get {
                return ResourceManager.GetString("m819", resourceCulture);
            }
        }
        
        internal static string m820 {
            get {
                return ResourceManager.GetString("m820", resourceCulture);
            }
        }
        
        internal static string m821 {
            get {
                return ResourceManager.GetString("m821", resourceCulture);
            }
        }
        
        internal static string m822 {
            get {
                return ResourceManager.GetString("m822", resourceCulture);
            }
        }
        
        internal static string m823 {
            get {
                return ResourceManager.GetString("m823", resourceCulture);
            }
        }
        
        internal static string m824 {
            get {
                return ResourceManager.GetString("m824", resourceCulture);
            }
        }
        
        internal static string m825 {
            get {
                return ResourceManager.GetString("m825", resourceCulture);
            }
        }
        
        internal static string m826 {
            get {
                return ResourceManager.GetString("m826", resourceCulture);
            }
        }
        
        internal static string m827 {
            get {
                return ResourceManager.GetString("m827", resourceCulture);
            }
        }
        
        internal static string m828 {
            get {
                return ResourceManager.GetString("m828", resourceCulture);
            }
        }
        
        internal static string m829 {
            get {
                return ResourceManager.GetString("m829", resourceCulture);
            }
        }
        
        internal static string m830 {
            get {
                return ResourceManager.GetString("m830", resourceCulture);
            }
        }
        
        internal static string m831 {
            get {
                return ResourceManager.GetString("m831", resourceCulture);
            }
        }
        
        internal static string m832 {
            get {
                return ResourceManager.GetString("m832", resourceCulture);
            }
        }
        
        internal static string m833 {
            get {
                return ResourceManager.GetString("m833", resourceCulture);
            }
        }
        
        internal static string m834 {
            get {
                return ResourceManager.GetString("m834", resourceCulture);
            }
        }
        
        internal static string m835 {
            get {
                return ResourceManager.GetString("m835", resourceCulture);
            }
        }
        
        internal static string m836 {
            get {
                return ResourceManager.GetString("m836", resourceCulture);
            }
        }
        
        internal static string m837 {
            get {
                return ResourceManager.GetString("m837", resourceCulture);
            }
        }
        
        internal static string m838 {
            get {
                return ResourceManager.GetString("m838", resourceCulture);
            }
        }
        
        internal static string m839 {
            get {
                return ResourceManager.GetString("m839", resourceCulture);
            }
        }
        
        internal static string m840 {
            get {
                return ResourceManager.GetString("m840", resourceCulture);
            }
        }
        
        internal static string m841 {
            get {
                return ResourceManager.GetString("m841", resourceCulture);
            }
        }
        
        internal static string m842 {
            get {
                return ResourceManager.GetString("m842", resourceCulture);
            }
        }
        
        internal static string m843 {
            get {
                return ResourceManager.GetString("m843", resourceCulture);
            }
        }
        
        internal static string m844 {
            get {
                return ResourceManager.GetString("m844", resourceCulture);
            }
        }
        
        internal static string m845 {
            get {
                return ResourceManager.GetString("m845", resourceCulture);
            }
        }
        
        internal static string m846 {
            get {
                return ResourceManager.GetString("m846", resourceCulture);
            }
        }
        
        internal static string m847 {
            get {
                return ResourceManager.GetString("m847", resourceCulture);
            }
        }
        
        internal static string m848 {
            get {
                return ResourceManager.GetString("m848", resourceCulture);
            }
        }
        
        internal static string m849 {
            get {
                return ResourceManager.GetString("m849", resourceCulture);
            }
        }
        
        internal static string m850 {
            get {
                return ResourceManager.GetString("m850", resourceCulture);
            }
        }
        
        internal static string m851 {
            get {
                return ResourceManager.GetString("m851", resourceCulture);
            }
        }
        
        internal static string m852 {
            get {
                return ResourceManager.GetString("m852", resourceCulture);
            }
        }
        
        internal static string m853 {
            get {
                return ResourceManager.GetString("m853", resourceCulture);
            }
        }
        
        internal static string m854 {
            get {
                return ResourceManager.GetString("m854", resourceCulture);
            }
        }
        
        internal static string m855 {
            get {
                return ResourceManager.GetString("m855", resourceCulture);
            }
        }
        
        internal static string m856 {
            get {
                return ResourceManager.GetString("m856", resourceCulture);
            }
        }
        
        internal static string m857 {
            get {
                return ResourceManager.GetString("m857", resourceCulture);
            }
        }
        
        internal static string m858 {
            get {
                return ResourceManager.GetString("m858", resourceCulture);
            }
        }
        
        internal static string m859 {
            get {
                return ResourceManager.GetString("m859", resourceCulture);
            }
        }
        
        internal static string m860 {
            get {
                return ResourceManager.GetString("m860", resourceCulture);
            }
        }
        
        internal static string m861 {
            get {
                return ResourceManager.GetString("m861", resourceCulture);
            }
        }
        
        internal static string m862 {
            get {
                return ResourceManager.GetString("m862", resourceCulture);
            }
        }
        
        internal static string m863 {
            get {
                return ResourceManager.GetString("m863", resourceCulture);
            }
        }
        
        internal static string m864 {
            get {
                return ResourceManager.GetString("m864", resourceCulture);
            }
        }
        
        internal static string m865 {
            get {
                return ResourceManager.GetString("m865", resourceCulture);
            }
        }
        
        internal static string m866 {
            get {
                return ResourceManager.GetString("m866", resourceCulture);
            }
        }
        
        internal static string m867 {
            get {
                return ResourceManager.GetString("m867", resourceCulture);
            }
        }
        
        internal static string m868 {
            get {
                return ResourceManager.GetString("m868", resourceCulture);
            }
        }
        
        internal static string m869 {
            get {
                return ResourceManager.GetString("m869", resourceCulture);
            }
        }
        
        internal static string m870 {
            get {
                return ResourceManager.GetString("m870", resourceCulture);
            }
        }
        
        internal static string m871 {
            get {
                return ResourceManager.GetString("m871", resourceCulture);
            }
        }
        
        internal static string m872 {
            get {
                return ResourceManager.GetString("m872", resourceCulture);
            }
        }
        
        internal static string m873 {
            get {
                return ResourceManager.GetString("m873", resourceCulture);
            }
        }
        
        internal static string m874 {
            get {
                return ResourceManager.GetString("m874", resourceCulture);
            }
        }
        
        internal static string m875 {
            get {
                return ResourceManager.GetString("m875", resourceCulture);
            }
        }
        
        internal static string m876 {
            get {
                return ResourceManager.GetString("m876", resourceCulture);
            }
        }
        
        internal static string m877 {
            get {
                return ResourceManager.GetString("m877", resourceCulture);
            }
        }
        
        internal static string m878 {
            get {
                return ResourceManager.GetString("m878", resourceCulture);
            }
        }
        
        internal static string m879 {
            get {
                return ResourceManager.GetString("m879", resourceCulture);
            }
        }
        
        internal static string m880 {
            get {
                return ResourceManager.GetString("m880", resourceCulture);
            }
        }
        
        internal static string m881 {
            get {
                return ResourceManager.GetString("m881", resourceCulture);
            }
        }
        
        internal static string m882 {
            get {
                return ResourceManager.GetString("m882", resourceCulture);
            }
        }
        
        internal static string m883 {
            get {
                return ResourceManager.GetString("m883", resourceCulture);
            }
        }
        
        internal static string m884 {
            get {
                return ResourceManager.GetString("m884", resourceCulture);
            }
        }
        
        internal static string m885 {
            get {
                return ResourceManager.GetString("m885", resourceCulture);
            }
        }
        
        internal static string m886 {
            get {
                return ResourceManager.GetString("m886", resourceCulture);
            }
        }
        
        internal static string m887 {
            get {
                return ResourceManager.GetString("m887", resourceCulture);
            }
        }
        
        internal static string m888 {
            get {
                return ResourceManager.GetString("m888", resourceCulture);
            }
        }
        
        internal static string m889 {
            get {
                return ResourceManager.GetString("m889", resourceCulture);
            }
        }
        
        internal static string m890 {
            get {
                return ResourceManager.GetString("m890", resourceCulture);
            }
        }
        
        internal static string m891 {
            get {
                return ResourceManager.GetString("m891", resourceCulture);
            }
        }
        
        internal static string m892 {
            get {
                return ResourceManager.GetString("m892", resourceCulture);
            }
        }
        
        internal static string m893 {
            get {
                return ResourceManager.GetString("m893", resourceCulture);
            }
        }
        
        internal static string m894 {
            get {
                return ResourceManager.GetString("m894", resourceCulture);
            }
        }
        
        internal static string m895 {
            get {
                return ResourceManager.GetString("m895", resourceCulture);
            }
        }
        
        internal static string m896 {
            get {
                return ResourceManager.GetString("m896", resourceCulture);
            }
        }
        
        internal static string m897 {
            get {
                return ResourceManager.GetString("m897", resourceCulture);
            }
        }
        
        internal static string m898 {
            get {
                return ResourceManager.GetString("m898", resourceCulture);
            }
        }
        
        internal static string m899 {
            get {
                return ResourceManager.GetString("m899", resourceCulture);
            }
        }
        
        internal static string m900 {
            get {
                return ResourceManager.GetString("m900", resourceCulture);
            }
        }
        
        internal static string m901 {
            get {
                return ResourceManager.GetString("m901", resourceCulture);
            }
        }
        
        internal static string m902 {
            get {
                return ResourceManager.GetString("m902", resourceCulture);
            }
        }
        
        internal static string m903 {
            get {
                return ResourceManager.GetString("m903", resourceCulture);
            }
        }
        
        internal static string m904 {
            get {
                return ResourceManager.GetString("m904", resourceCulture);
            }
        }
        
        internal static string m905 {
            get {
                return ResourceManager.GetString("m905", resourceCulture);
            }
        }
        
        internal static string m906 {
            get {
                return ResourceManager.GetString("m906", resourceCulture);
            }
        }
        
        internal static string m907 {
            get {
                return ResourceManager.GetString("m907", resourceCulture);
            }
        }
        
        internal static string m908 {
            get {
                return ResourceManager.GetString("m908", resourceCulture);
            }
        }
        
        internal static string m909 {
            get {
                return ResourceManager.GetString("m909", resourceCulture);
            }
        }
        
        internal static string m910 {
            get {
                return ResourceManager.GetString("m910", resourceCulture);
            }
        }
        
        internal static string m911 {
            get {
                return ResourceManager.GetString("m911", resourceCulture);
            }
        }
        
        internal static string m912 {
            get {
                return ResourceManager.GetString("m912", resourceCulture);
            }
        }
        
        internal static string m913 {
            get {
                return ResourceManager.GetString("m913", resourceCulture);
            }
        }
        
        internal static string m914 {
            get {
                return ResourceManager.GetString("m914", resourceCulture);
            }
        }
        
        internal static string m915 {
            get {
                return ResourceManager.GetString("m915", resourceCulture);
            }
        }
        
        internal static string m916 {
            get {
                return ResourceManager.GetString("m916", resourceCulture);
            }
        }
        
        internal static string m917 {
            get {
                return ResourceManager.GetString("m917", resourceCulture);
            }
        }
        
        internal static string m918 {
            get {
                return ResourceManager.GetString("m918", resourceCulture);
            }
        }
        
        internal static string m919 {
            get {
                return ResourceManager.GetString("m919", resourceCulture);
            }
        }
        
        internal static string m920 {
            get {
                return ResourceManager.GetString("m920", resourceCulture);
            }
        }
        
        internal static string m921 {
            get {
                return ResourceManager.GetString("m921", resourceCulture);
            }
        }
        
        internal static string m922 {
            get {
                return ResourceManager.GetString("m922", resourceCulture);
            }
        }
        
        internal static string m923 {
            get {
                return ResourceManager.GetString("m923", resourceCulture);
            }
        }
        
        internal static string m924 {
            get {
                return ResourceManager.GetString("m924", resourceCulture);
            }
        }
        
        internal static string m925 {
            get {
                return ResourceManager.GetString("m925", resourceCulture);
            }
        }
        
        internal static string m926 {
            get {
                return ResourceManager.GetString("m926", resourceCulture);
            }
        }
        
        internal static string m927 {
            get {
                return ResourceManager.GetString("m927", resourceCulture);
            }
        }
        
        internal static string m928 {
            get {
                return ResourceManager.GetString("m928", resourceCulture);
            }
        }
        
        internal static string m929 {
            get {
                return ResourceManager.GetString("m929", resourceCulture);
            }
        }
        
        internal static string m930 {
            get {
                return ResourceManager.GetString("m930", resourceCulture);
            }
        }
        
        internal static string m931 {
            get {
                return ResourceManager.GetString("m931", resourceCulture);
            }
        }
        
        internal static string m932 {
            get {
                return ResourceManager.GetString("m932", resourceCulture);
            }
        }
        
        internal static string m933 {
            get {
                return ResourceManager.GetString("m933", resourceCulture);
            }
        }
        
        internal static string m934 {
            get {
                return ResourceManager.GetString("m934", resourceCulture);
            }
        }
        
        internal static string m935 {
            get {
                return ResourceManager.GetString("m935", resourceCulture);
            }
        }
        
        internal static string m936 {
            get {
                return ResourceManager.GetString("m936", resourceCulture);
            }
        }
        
        internal static string m937 {
            get {
                return ResourceManager.GetString("m937", resourceCulture);
            }
        }
        
        internal static string m938 {
            get {
                return ResourceManager.GetString("m938", resourceCulture);
            }
        }
        
        internal static string m939 {
            get {
                return ResourceManager.GetString("m939", resourceCulture);
            }
        }
        
        internal static string m940 {
            get {
                return ResourceManager.GetString("m940", resourceCulture);
            }
        }
        
        internal static string m941 {
            get {
                return ResourceManager.GetString("m941", resourceCulture);
            }
        }
        
        internal static string m942 {
            get {
                return ResourceManager.GetString("m942", resourceCulture);
            }
        }
        
        internal static string m943 {
            get {
                return ResourceManager.GetString("m943", resourceCulture);
            }
        }
        
        internal static string m944 {
            get {
                return ResourceManager.GetString("m944", resourceCulture);
            }
        }
        
        internal static string m945 {
            get {
                return ResourceManager.GetString("m945", resourceCulture);
            }
        }
        
        internal static string m946 {
            get {
                return ResourceManager.GetString("m946", resourceCulture);
            }
        }
        
        internal static string m947 {
            get {
                return ResourceManager.GetString("m947", resourceCulture);
            }
        }
        
        internal static string m948 {
            get {
                return ResourceManager.GetString("m948", resourceCulture);
            }
        }
        
        internal static string m949 {
            get {
                return ResourceManager.GetString("m949", resourceCulture);
            }
        }
        
        internal static string m950 {
            get {
                return ResourceManager.GetString("m950", resourceCulture);
            }
        }
        
        internal static string m951 {
            get {
                return ResourceManager.GetString("m951", resourceCulture);
            }
        }
        
        internal static string m952 {
            get {
                return ResourceManager.GetString("m952", resourceCulture);
            }
        }
        
        internal static string m953 {
            get {
                return ResourceManager.GetString("m953", resourceCulture);
            }
        }
        
        internal static string m954 {
            get {
                return ResourceManager.GetString("m954", resourceCulture);
            }
        }
        
        internal static string m955 {
            get {
                return ResourceManager.GetString("m955", resourceCulture);
            }
        }
        
        internal static string m956 {
            get {
                return ResourceManager.GetString("m956", resourceCulture);
            }
        }
        
        internal static string m957 {
            get {
                return ResourceManager.GetString("m957", resourceCulture);
            }
        }
        
        internal static string m958 {
            get {
                return ResourceManager.GetString("m958", resourceCulture);
            }
        }
        
        internal static string m959 {
            get {
                return ResourceManager.GetString("m959", resourceCulture);
            }
        }
        
        internal static string m960 {
            get {
                return ResourceManager.GetString("m960", resourceCulture);
            }
        }
        
        internal static string m961 {
            get {
                return ResourceManager.GetString("m961", resourceCulture);
            }
        }
        
        internal static string m962 {
            get {
                return ResourceManager.GetString("m962", resourceCulture);
            }
        }
        
        internal static string m963 {
            get {
                return ResourceManager.GetString("m963", resourceCulture);
            }
        }
        
        internal static string m964 {
            get {
                return ResourceManager.GetString("m964", resourceCulture);
            }
        }
        
        internal static string m965 {
            get {
                return ResourceManager.GetString("m965", resourceCulture);
            }
        }
        
        internal static string m966 {
            get {
                return ResourceManager.GetString("m966", resourceCulture);
            }
        }
        
        internal static string m967 {
            get {
                return ResourceManager.GetString("m967", resourceCulture);
            }
        }
        
        internal static string m968 {
            get {
                return ResourceManager.GetString("m968", resourceCulture);
            }
        }
        
        internal static string m969 {
            get {
                return ResourceManager.GetString("m969", resourceCulture);
            }
        }
        
        internal static string m970 {
            get {
                return ResourceManager.GetString("m970", resourceCulture);
            }
        }
        
        internal static string m971 {
            get {
                return ResourceManager.GetString("m971", resourceCulture);
            }
        }
        
        internal static string m972 {
            get {
                return ResourceManager.GetString("m972", resourceCulture);
            }
        }
        
        internal static string m973 {
            get {
                return ResourceManager.GetString("m973", resourceCulture);
            }
        }
        
        internal static string m974 {
            get {
                return ResourceManager.GetString("m974", resourceCulture);
            }
        }
        
        internal static string m975 {
            get {
                return ResourceManager.GetString("m975", resourceCulture);
            }
        }
        
        internal static string m976 {
            get {
                return ResourceManager.GetString("m976", resourceCulture);
            }
        }
        
        internal static string m977 {
            get {
                return ResourceManager.GetString("m977", resourceCulture);
            }
        }
        
        internal static string m978 {
            get {
                return ResourceManager.GetString("m978", resourceCulture);
            }
        }
        
        internal static string m979 {
            get {
                return ResourceManager.GetString("m979", resourceCulture);
            }
        }
        
        internal static string m980 {
            get {
                return ResourceManager.GetString("m980", resourceCulture);
            }
        }
        
        internal static string m981 {
            get {
                return ResourceManager.GetString("m981", resourceCulture);
            }
        }
        
        internal static string m982 {
            get {
                return ResourceManager.GetString("m982", resourceCulture);
            }
        }
        
        internal static string m983 {
            get {
                return ResourceManager.GetString("m983", resourceCulture);
            }
        }
        
        internal static string m984 {
            get {
                return ResourceManager.GetString("m984", resourceCulture);
            }
        }
        
        internal static string m985 {
            get {
                return ResourceManager.GetString("m985", resourceCulture);
            }
        }
        
        internal static string m986 {
            get {
                return ResourceManager.GetString("m986", resourceCulture);
            }
        }
        
        internal static string WydrukRaportuCentralnego {
            get {
                return ResourceManager.GetString("WydrukRaportuCentralnego", resourceCulture);
            }
        }
    }
}
