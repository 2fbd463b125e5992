// Stand-in for billing, which is not rebuilt here: it answers unpaid, so ads are shown. Only a
// test's own call sets should_show_ads false.
public class purchase_succeeded {

	public static bool should_show_ads = true;
}
