// The ids of the resources under Resources/ that the code looks up.
namespace SyteRel
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int main = 0x7f080001;
			public const int splash = 0x7f080002;
			public const int custom_web_view = 0x7f080003;
			public const int camera_source_preview = 0x7f080004;
		}

		public partial class Layout
		{
			public const int activity_main = 0x7f0b0001;
			public const int item_scan = 0x7f0b0002;
		}

		public partial class Style
		{
			public const int AppTheme = 0x7f100001;
		}
	}
}
