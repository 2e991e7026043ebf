// Stand-in for the payment server SocketListner listens to: a small Socket.IO server on 127.0.0.1
// (Engine.IO 3 clients allowed, as SocketIoClientDotNet 1.0.5 speaks it). It enrolls the device
// tokens it knows (arguments, or DEVICE_TOKENS comma-separated) and pushes each payment POSTed to it
// as JSON to every enrolled socket as payment_confirmed.
// Usage: PORT=3000 node server.js token-1 token-2
const http = require('http');
const { Server } = require('socket.io');

const port = Number(process.env.PORT || 3000);
const tokens = process.argv.length > 2 ? process.argv.slice(2) : (process.env.DEVICE_TOKENS || '').split(',');
const enrolled = new Set();

const httpServer = http.createServer((req, res) => {
  if (req.method !== 'POST') {
    res.writeHead(405);
    res.end();
    return;
  }
  let body = '';
  req.on('data', (chunk) => { body += chunk; });
  req.on('end', () => {
    let payment;
    try {
      payment = JSON.parse(body);
    } catch (e) {
      res.writeHead(400);
      res.end('invalid JSON');
      return;
    }
    enrolled.forEach((socket) => socket.emit('payment_confirmed', payment));
    console.log(`payment ${payment.txHash} sent to ${enrolled.size} device(s)`);
    res.writeHead(200, { 'Content-Type': 'application/json' });
    res.end(JSON.stringify({ sent: enrolled.size }));
  });
});

const io = new Server(httpServer, { allowEIO3: true });
io.on('connection', (socket) => {
  console.log(`connected ${socket.id}`);
  socket.on('enrollDevice', (data) => {
    const deviceToken = data && data.deviceToken;
    const known = tokens.includes(deviceToken);
    if (known) {
      enrolled.add(socket);
      socket.emit('deviceEnrolled', deviceToken);
    } else {
      socket.emit('enrollDevice_authentication_error', deviceToken);
    }
    console.log(`enrollDevice ${deviceToken}: ${known ? 'enrolled' : 'unknown token'}`);
  });
  socket.on('disconnect', (reason) => {
    enrolled.delete(socket);
    console.log(`disconnected ${socket.id} ${reason || ''}`);
  });
});

httpServer.listen(port, '127.0.0.1', () => console.log(`payment server stand-in on 127.0.0.1:${port}`));
