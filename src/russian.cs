/*
 * Fills the static text fields of the language class with Russian strings when nastoykigui.langint
 * is 0, and otherwise calls language.English(). Awake runs it once so the texts exist before any
 * Start reads them. Start repeats it every 0.1 s so that a change of langint shows without
 * reloading the scene.
 */
using UnityEngine;

public class russian : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		Call ();
	}
	void Start () {
		// From here on every field is rewritten ten times a second, whichever language is chosen.
		InvokeRepeating ("Call", 0, 0.1f);

	}
	void Call () {
		// Only 0 selects Russian; every other value falls through to English().
		if (nastoykigui.langint == 0) {
			// Общие
			language.quit = "Выйти";
			language.credits = "Авторы";
			language.setting = "Настройки";
			language.multiplayer = "Сетевая игра";
			language.single = "Против Бота";
			language.arcade = "Аркада";
			language.authors = "Благодарности:";
			language.yes = "Да";
			language.no = "Нет";
			// This is the quit confirmation question, paired with the yes and no labels above.
			language.shurequit = "Вы действительно хотите выйти?";
				//Настройки:
			language.comsetting = "Общие настройки:";
			// Label for the option that shows helper drawings of the control zones.
			language.sens = "Вспомогательные рисунки границ для управления:";
				//Звук
			language.sound = "Звук:";
			language.soundef = "Громкость Звуковых эффектов:";
			language.comsound = "Общая громкость:";
			language.music = "Громкость Музыки:";
				//Графика
			language.video = "Графика:";
			// autoqualtool and qual2 are the hint lines under the automatic-performance and
			// image-quality options.
			language.autoqual = "Автоматическая регулирока производительности:";
			language.autoqualtool = "Повышает скорость работы на слабых устройствах";
			language.qual = "Качество Изображения:";
			language.qual2 = "Высокое качество может снизить производительность";
				//Мультиплеер
			language.bluetooth = "Совместная игра по BLUETOOTH:";
			language.wifi = "Совместная игра по Wi-Fi:";
			language.createserv = "Создать сервер";
			language.connect = "Присоединиться";
			language.error = "Ошибка:";
			language.cancel = "Отмена";
			// Экраны кнопка
			language.back = "Назад";
			language.next = "Далее...";
			language.start = "Начать!";
			// Экраны выбора боя
			language.choosefi = "Выберите себе бойца:";
			language.chooseficpu = "Выберите бойца Противнику:";
			language.choosemap = "Выберите Место боя:";
			//Меню игры
			language.gamemenu = "Меню игры:";
			language.resume = "Продолжить";
			language.mainmenu = "Выйти в главное меню";
			language.rematch = "Заново";
			// Режимы игры
			language.survival = "Выживание";
			language.tutorial = "Обучение";
			language.singleplayer = "Один Игрок";
				//Главное меню
			language.fightsnum = "Боев: ";
				//Обучение
			language.tuttextmenu = "Получи базовые навыки в битве с собственной же тенью!";
			language.hello = "Приветствие";
			// tut01 to tut17, together with the combo, blok and done labels, make up the
			// tutorial's step texts.
			language.tut01 = "Добро пожаловать в режим обучения Нереального Бойца! Целью данного урока является - изучение базовых движений с которыми вы столкнетесь в дальнейшем:";
			language.tut02 = "Передвижение.";
			language.tut03 = "Атака.";
			language.tut04 = "Наступательная Атака.";
			language.tut05 = "Защитная атака.";
			language.tut06 = "Комбинированная атака.";
			language.tut07 = "Блокирование ударов.";
			language.combo = "Комбинации.";
			language.blok = "Блок.";
			language.done = "Готово!";
			language.tut08 = "Попробуйте передвинуться в сторону противника как показано на экране.";
			language.tut09 = "Хорошо! А теперь отступаем! Сделайте заднее сальто.";
			language.tut10 = "Превосходно. Так же доступны и кувырки. Запомните, что многие удары связаны с перемещением. Сейчас вы можете потренироваться.";
			language.tut11 = "Настал момент атаки! Нанесите удар правой ногой!";
			language.tut12 = "Отлично! А теперь левой рукой.";
			language.tut13 = "Бывают моменты когда необходимо нанести удар с более дальнего расстояния. Попробуйте.";
			language.tut14 = "Атака во время отступления может очень хорошо сказаться на вашем результате!";
			language.tut15 = "Комбинирование ударов - это боевая настойчивость которая нейтрализует вашего оппонента с дикой силой.";
			language.tut16 = "Великолепно! Ну и на конец учитесь блокировать удары. Держите блок.";
			language.tut17 = "Поздравляем! Теперь вы готовы к схватке с противником. На этом все. Желаем удачи!";
			// Имена бойцов
			language.apollon = "Аполлон";
			language.martin = "Мартин";
			language.ralph = "Ральф";
			language.jeff = "Джефф";
			language.calaps = "Калапс";
			language.edmond = "Эдмонд";
			language.leeway = "ЛиВэй";
			language.valter = "Вальтэр";
			// Выбор Управления 
			language.swipes = "Свайпы";
			language.buttons = "Экр.Кнопки";
			// Имена локаций
			language.ruins = "Руины";
			language.roof = "Крыша";
			language.foothills = "Предгорье";
			language.bridge = "Мост";
			language.nature = "Природа";
			language.tatami = "Татами";
			language.stal = "Темная Сталь";
			language.graves = "Кладбище";
			// Восемь Звезд
			language.Estars = "Восемь Звезд";
			// Аркада
			language.congratulations = "Поздравляем!";
			// Win says that finishing Arcade unlocks Survival, and CantLoadSurv below states the
			// same condition as a lock.
			language.Win = "Вы прошли режим 'Аркада', теперь вам доступен новый режим 'Выживание'!";
			// Выживание
			language.LoadSurv = "Здесь не выживет никто. Бесконечные противники, малое количество ХП, и море драйва!";
			// Недоступно
			language.CantLoadSurv = "Не доступно. Для открытия данного режима, пройдите полностью Аркаду.";
			//Подсчет очков
			language.score = "Счет: ";
			//мультиплеер
			language.multDontAllow = "Мультиплеер пока недоступен.";
			language.WaitOtherPlayer = "Ожидание другого игрока...";
			language.WaitOtherPlayerSolution = "Ожидание решения другого игрока...";
			language.OnConnectionTrubble = "Проблемы с подключением. Вы разъеденены.";
			// Случайный выбор
			language.random = "Случайно";
			// Если не хватает
			language.openPersArcade = "Для открытия, победите его в Аркаде.";
			language.openLocatArcade = "Недоступно. Для открытия, пройдите аркаду.";
            // openLocat8Stars names two unlock routes: at least 8 points in Survival, or 150
            // completed fights.
            language.openLocat8Stars = "Недоступно. Для открытия, необходимо набрать хотя бы 8 очков в Выживании, либо провести полных 150 боев .";
			// версия блютус
			language.BlueToothErrorVers = "Версия клиента(%ver1%) отличается от версии сервера(%ver2%).";
			// Авторы
            language.Av1 = "Ведущий разработчик: Иванов Пётр";
            language.Av2 = "Дизайнер: Смирнова Ольга";
            language.Av3 = "Помощь по анимациям: Орлов Денис и Бибой Молния(Никита)";
            language.Av4 = "Особая благодарность основателю музыкального проекта 'Серый Ветер' Игорю Соколову, чья музыка используется в данной игре. Все его творчество вы можете найти в группе Вконтакте по адресу http://music.example/greywind";
			// FREE_VERS
			language.ControlMode = "Режим управления:";
			language.diff = "Уровень сложности";
			language.easy = "Легко";
			language.normal = "Средне";
			language.hard = "Сложно";
			language.foropenFullVers = "Доступно в полной версии!";
			language.ThankYou = "Спасибо!";
			language.Buy = "Купить!";
			language.BuyText = "Благодарим вас за то что выбрали наш продукт! Предлагаем вам преобрести полную версию в которой доступны:";
			language.BuyText1 = "1. Все бойцы.";
			language.BuyText2 = "2. Все локации.";
			language.BuyText3 = "3. Все режимы.";
			language.BuyText4 = "4. Регулярные обновления.";
			language.Getfull = "  Купить полную!";
			language.RememberBuy = "Помните, что покупая приложения, вы помогаете их улучшению и дальнейшему развитию!";
			language.chooseUprav = "Выберите подходящее вам управление:";
			language.UpravnastrVstup = "Управление всегда можно поменять в настройках Главного меню.";
			language.DoWantToTutorial = "Хотите ли вы сейчас начать обучение?";
			// Message asking for a reinstall when the game's data cache is not found.
			language.OBBNOTALLOWNOW = "Не вижу кэш игры. Пожалуйста, переустановите игру с Google Play. (В частности, повторная установка решает проблему.)";
			// NEW_SCREEN
			language.graphZvuk = "Графика и Звук:";
			language.Control = "Управление:";
			language.Vibration = "Вибрация:";
			language.Rate = "Оценить!";
			language.ThanksToBuyAndRate =  "Благодарим вас за приобретение нашего продукта! Если у вас есть желание и минута свободного времени, то пожалуйста, оцените приложение. Для нас очень важен ваш голос!";
			language.NeverShowAgain = "Больше не показывать: ";
			// НОВОЕ
			language.InterCamera = "Интерактивное поведение камеры:";
			language.WiFiSameConnect = "Оба игрока должны находится в одной Wi-Fi сети";
		} else {
			// English() is called on every repeat while langint is not 0.
			language.English ();
		}
	}
}
