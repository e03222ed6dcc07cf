/*
 * Holds the English text shown for gauge error codes, time-outs and setting notices as public
 * static string fields, grouped by the short code in each field name.
 */
namespace RENBEVIO.Model
{
    class VGString
    {
        /// <summary>
        /// 영문 ERROR문구
        /// </summary>
        public static string ERROR_PS = "Filament short circuit error";
        /// <summary>
        /// Fields with an _SPU or _SWU suffix repeat the base message, prefixed with the unit named
        /// in the suffix.
        /// </summary>
        public static string ERROR_PS_SPU = "SPU filament short circuit error";
        public static string ERROR_PS_SWU = "SWU filament short circuit error";
        public static string ERROR_PF = "Filament burn out error";
        public static string ERROR_PF_SPU = "SPU filament burn out error";
        public static string ERROR_PF_SWU = "SWU filament burn out error";
        public static string ERROR_PM = "Flash memory error";
        public static string ERROR_PM_SWU = "SWU flash memory error";
        public static string ERROR_PR = "RTD error";
        public static string ERROR_PR_SWU = "SWU RTD error";
        public static string ERROR_PB = "Measurement pressure error";
        public static string ERROR_PB_SWU = "SWU measurement pressure error";
        /// <summary>
        /// ERROR_S0 through ERROR_SB have no unit variants.
        /// </summary>
        public static string ERROR_S0 = "Refmoni、Ex15Vmoni, Ex5Vmoni、Flash memory Error";
        public static string ERROR_SG = "Emi Grid Moni Error";
        public static string ERROR_SF = "Emi Ie Error";
        public static string ERROR_SP = "Pressure protection";
        public static string ERROR_SB = "Filament burn out error or warning";

        /// <summary>
        /// Three single-message codes, also without unit variants.
        /// </summary>
        public static string ERROR_AO = "SAU error";
        public static string ERROR_I2 = "I2C error";
        public static string ERROR_CI = "ADC communication error";

        /// <summary>
        /// Time-out texts follow the same suffix pattern, with ERROR_P0 as the form without a unit.
        /// </summary>
        public static string ERROR_P0_SPU = "SPU Time out";
        public static string ERROR_P0_SWU = "SWU Time out";
        public static string ERROR_P0 = "Time out";
        /// <summary>
        /// From here on the fields are notices and success messages, not error-code texts.
        /// </summary>
        public static string VG_NOT_CONNECTED = "VaccumeGauge is not connected!";
        public static string WARNING_24V =  "This setting item cannot be set when a 24V power supply is connected.";
        public static string PASSWARD_INCORENT = "Password is incorrect";
        public static string READONLY_MODE = "Readonly mode";
        public static string WARNING_OUTPUT_RAGE = "Input value is out of the set pressure unit range";
        public static string SUCCESS_WRITE_SETTING_FILE = "Successful writing of setting file！";
        public static string SUCCESS_SAVE_SETTING_FILE = "Successful save of configuration file!";
    }
}
