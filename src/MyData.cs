/*
 * Holds the whole riddle set as one string: records are separated by '#' and each reads
 * number$question; prompt$answer, where the question may contain newline breaks.
 */
using System;


public class MyData {

	/// <summary>
	/// The last record has no trailing '#'.
	/// </summary>
	public static String data = "1$Bố vợ của em rể\ncủa chồng chị dâu\nta gọi là gì?; HƠI KHÓ THÌ PHẢI$BỐ ĐẺ#"+
		"2$Cái gì tay trái cầm đượccòn tay phải cầm không được?; ĐỐ VUI!$TAY PHẢI#"+
		"3$cái gì mình ĐỨNG thì nó NẰM\nmà\nmình NẰM thì nó ĐỨNG; Cái gì??$BÀN CHÂN#"+
		"4$Cái gì bỏ cái đuôi thành con ngựa??; LÀ GÌ?$MÃO#"+
		"5$Thứ gì người con gái thì còn\nNgười đàn bà có chồng thì mất\nGợi ý: bắt đầu bằng chữ \"T\"; Đố ai biết??$TUỔI TRẺ#"+
		"6$Cái gì của chồng vợ thích cầm nhất?; LÀ GÌ ZẠ?$TIỀN#"+
		"7$CÔ GIÁO NỔI TIẾNG NHẤT VIỆT NAM LÀ AI?; ĐỐ VUI TÍ NÀO???$CÔ GIÁO MAI#"+
		"8$Con gì ăn lắm nói nhiều\nMau già lâu chết miệng kêu tiền tiền??; CON GÌ ZẬY?$VỢ#"+
		"9$Lúc cứng lúc mềm\nLúc nhỏ lúc to\nCòn mềm còn nhỏ\nCàng cứng càng to; ĐỐ VUI LÀ CÁI GÌ$QUẢ BÓNG";

}
